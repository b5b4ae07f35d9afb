/*
 * Builds LPCValues of each kind by creating an undefined value and setting one As* property, and
 * deep-copies a value tree through Duplicate, which recurses into array elements and mapping
 * values.
 */
namespace Logic.LPC {
	using System;
	using System.Collections.Generic;

	/*
	 * 构造LPC值。
	 */
	public class LPCValueFactory {
		// An undefined value.
		public static LPCValue Create(){
			return new LPCValue();
		}

		public static LPCValue Create(int v){
			LPCValue ret = new LPCValue();
			ret.AsInt = v;
			return ret;
		}

		public static LPCValue Create(float v){
			LPCValue ret = new LPCValue();
			ret.AsFloat = v;
			return ret;
		}

		public static LPCValue Create(string v){
			LPCValue ret = new LPCValue();
			ret.AsString = v;
			return ret;
		}

		public static LPCValue CreateArray(){
			LPCValue ret = new LPCValue();
			ret.AsArray = new LPCArray();
			return ret;
		}

		public static LPCValue CreateMapping(){
			LPCValue ret = new LPCValue();
			ret.AsMapping = new LPCMapping();
			return ret;
		}

		// A deep copy: arrays, mappings and buffers are copied, not shared.
		public static LPCValue Duplicate(LPCValue v){
			if (v == null)
				return null;
			LPCValue ret = new LPCValue();
			// An undefined value matches no case and comes back as a new undefined value; strings
			// are shared since they cannot change.
			switch (v.Type){
			case LPCValue.ValueType.INT:
				ret.AsInt = v.AsInt;
				break;
			case LPCValue.ValueType.FLOAT:
				ret.AsFloat = v.AsFloat;
				break;
			case LPCValue.ValueType.STRING:
				ret.AsString = v.AsString;
				break;
			case LPCValue.ValueType.BUFFER:
				ret.AsBuffer = (byte[])v.AsBuffer.Clone();
				break;
			case LPCValue.ValueType.ARRAY:
				ret.AsArray = new LPCArray();
				foreach (LPCValue e in v.AsArray.Values)
					ret.AsArray.Add(Duplicate(e));
				break;
			case LPCValue.ValueType.MAPPING:
				ret.AsMapping = new LPCMapping();
				// Keys gives insertion order and Add appends new keys, so the copy keeps the
				// source's key order; int and string keys stay apart by using the matching
				// indexer.
				foreach (object key in v.AsMapping.Keys){
					if (key is int)
						ret.AsMapping.Add((int)key, Duplicate(v.AsMapping[(int)key]));
					else
						ret.AsMapping.Add((string)key, Duplicate(v.AsMapping[(string)key]));
				}
				break;
			}
			return ret;
		}
	}
}
