/*
 * Writes ints, floats, strings and LPCValue trees as LPC-style text. Strings are quoted and
 * escaped, buffers become hex digits between colons, arrays become "({...})" and mappings become
 * "([key:value,...])". Nested values are written by recursive calls to the LPCValue overload.
 */
namespace Logic.LPC {
	using System;
	
	/*
	 * 保存到字符串。
	 */
	public class LPCSaveString {
		public LPCSaveString(){
		}
		
		public static string SaveToString(int val){
			return Convert.ToString(val);
		}
		
		public static string SaveToString(float val){
			// Convert.ToString formats a float with the current culture, so the decimal separator
			// depends on the machine's settings.
			return Convert.ToString(val);
		}
		
		public static string SaveToString(string val){
			// Backslashes are escaped first, so the backslashes added for quotes are not doubled
			// again; a"b becomes "a\"b". Newlines are written as "\r".
			val = val.Replace("\\", "\\\\");
			val = val.Replace("\"", "\\\"");
			val = val.Replace("\n", "\r");
			return "\"" + val + "\"";
		}
		
		public static string SaveToString(LPCValue val){
			string szRet = string.Empty;
			
			switch(val.Type){
			case LPCValue.ValueType.STRING:
				return SaveToString(val.AsString);
			case LPCValue.ValueType.BUFFER:
				// The buffer { 0x0A, 0xFF } is written as ":0AFF:", and an empty buffer as "::".
				szRet = ":";
				byte[] buf = val.AsBuffer;
				for (int i = 0; i < buf.Length; i++){
					// Each byte is written as two hex digits: 0x0A gives "0A", 0xFF gives
					// "FF".
					szRet += String.Format("{0:X2}", buf[i]);
				}
				szRet += ":";
				return szRet;
			case LPCValue.ValueType.INT:
				return Convert.ToString(val.AsInt);
			case LPCValue.ValueType.ARRAY:
				// Every element is followed by a comma, the last one included: { 1, 2 } gives
				// "({1,2,})" and an empty array gives "({})".
				szRet = "({";
				foreach(LPCValue v in val.AsArray.Values){
					szRet += (SaveToString(v) + ",");
				}
				szRet += "})";
				return szRet;
			case LPCValue.ValueType.MAPPING:
				szRet = "([";
				// Only int and string keys are written; keys of any other type are skipped without
				// error.
				foreach(object key in val.AsMapping.Keys){
					if (key is int){
						szRet += (SaveToString((int)key) + ":");
						szRet += (SaveToString(val.AsMapping[(int)key]) + ",");
					}else if (key is string){
						szRet += (SaveToString((string)key) + ":");
						szRet += (SaveToString(val.AsMapping[(string)key]) + ",");
					}
				}
				szRet += "])";
				return szRet;
			case LPCValue.ValueType.FLOAT:
				return SaveToString(val.AsFloat);
			case LPCValue.ValueType.UNDEFINED:
				return "(undefined)";
			// Any value type not listed above throws.
			default:
				throw new System.Exception();
			}
		}
	}
}
