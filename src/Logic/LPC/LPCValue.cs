namespace Logic.LPC {
	using System;

	/*
	 * 一个LPC值：整数、浮点数、字符串、缓冲区、数组、映射或未定义。
	 * Holds one of the seven kinds that LPCSaveString writes. Setting an As* property turns the
	 * value into that kind.
	 */
	public class LPCValue {
		public enum ValueType {
			STRING,
			BUFFER,
			INT,
			ARRAY,
			MAPPING,
			FLOAT,
			UNDEFINED,
		}

		private ValueType type = ValueType.UNDEFINED;
		private object data;

		// A new value is undefined.
		public LPCValue(){
		}

		public ValueType Type {
			get { return type; }
		}

		public bool IsInt { get { return type == ValueType.INT; } }
		public bool IsFloat { get { return type == ValueType.FLOAT; } }
		public bool IsString { get { return type == ValueType.STRING; } }
		public bool IsBuffer { get { return type == ValueType.BUFFER; } }
		public bool IsArray { get { return type == ValueType.ARRAY; } }
		public bool IsMapping { get { return type == ValueType.MAPPING; } }
		public bool IsUndefined { get { return type == ValueType.UNDEFINED; } }

		// A float reads as an int by truncation, a mapping as 0: a skill entry that msg_update_skill
		// stored whole is read so before its level (PetSkillPanel's score, PhoneCtr).
		public int AsInt {
			get {
				if (type == ValueType.INT)
					return (int)data;
				if (type == ValueType.FLOAT)
					return (int)(float)data;
				if (type == ValueType.MAPPING)
					return 0;
				throw Mismatch("int");
			}
			set { Assign(ValueType.INT, value); }
		}

		// An int reads as a float: the saved text of a whole float has no point and comes back as
		// an int.
		public float AsFloat {
			get {
				if (type == ValueType.FLOAT)
					return (float)data;
				if (type == ValueType.INT)
					return (int)data;
				throw Mismatch("float");
			}
			set { Assign(ValueType.FLOAT, value); }
		}

		// Any other kind reads as its saved text.
		public string AsString {
			get {
				if (type == ValueType.STRING)
					return (string)data;
				return ToString();
			}
			set { Assign(ValueType.STRING, value); }
		}

		public byte[] AsBuffer {
			get {
				if (type == ValueType.BUFFER)
					return (byte[])data;
				throw Mismatch("buffer");
			}
			set { Assign(ValueType.BUFFER, value); }
		}

		public LPCArray AsArray {
			get {
				if (type == ValueType.ARRAY)
					return (LPCArray)data;
				throw Mismatch("array");
			}
			set { Assign(ValueType.ARRAY, value); }
		}

		public LPCMapping AsMapping {
			get {
				if (type == ValueType.MAPPING)
					return (LPCMapping)data;
				throw Mismatch("mapping");
			}
			set { Assign(ValueType.MAPPING, value); }
		}

		private void Assign(ValueType t, object v){
			type = t;
			data = v;
		}

		private InvalidCastException Mismatch(string wanted){
			return new InvalidCastException(string.Format("LPC value of type {0} read as {1}", type, wanted));
		}

		/*
		 * 按内容比较。An int or a float equals a number of the same value (given as an LPCValue or
		 * a boxed int/float), a string equals the same text; arrays, mappings and buffers compare
		 * element by element.
		 */
		public override bool Equals(object o){
			if (o == null)
				return false;
			if (ReferenceEquals(this, o))
				return true;
			if (o is int)
				return IsNumber() && NumberEquals((int)o);
			if (o is float)
				return IsNumber() && NumberEquals((float)o);
			if (o is string)
				return type == ValueType.STRING && (string)data == (string)o;
			LPCValue v = o as LPCValue;
			if (v == null)
				return false;
			if (IsNumber() && v.IsNumber()){
				if (v.type == ValueType.INT)
					return NumberEquals((int)v.data);
				return NumberEquals((float)v.data);
			}
			if (type != v.type)
				return false;
			switch (type){
			case ValueType.STRING:
				return (string)data == (string)v.data;
			case ValueType.BUFFER:
				return ((byte[])data).AsSpan().SequenceEqual((byte[])v.data);
			case ValueType.ARRAY:
				return ((LPCArray)data).ContentEquals((LPCArray)v.data);
			case ValueType.MAPPING:
				return ((LPCMapping)data).ContentEquals((LPCMapping)v.data);
			default:
				return true;
			}
		}

		private bool IsNumber(){
			return type == ValueType.INT || type == ValueType.FLOAT;
		}

		private bool NumberEquals(int i){
			if (type == ValueType.INT)
				return (int)data == i;
			return (float)data == i;
		}

		private bool NumberEquals(float f){
			if (type == ValueType.INT)
				return (int)data == f;
			return (float)data == f;
		}

		public override int GetHashCode(){
			switch (type){
			case ValueType.INT:
				return ((int)data).GetHashCode();
			case ValueType.FLOAT:
				float f = (float)data;
				// A whole float hashes like the equal int.
				if (f == Math.Floor(f) && f >= int.MinValue && f <= int.MaxValue)
					return ((int)f).GetHashCode();
				return f.GetHashCode();
			case ValueType.STRING:
				return ((string)data).GetHashCode();
			case ValueType.BUFFER:
				return ((byte[])data).Length;
			case ValueType.ARRAY:
				return ((LPCArray)data).Count;
			case ValueType.MAPPING:
				return ((LPCMapping)data).Count;
			default:
				return 0;
			}
		}

		// The text form written by LPCSaveString.
		public override string ToString(){
			return LPCSaveString.SaveToString(this);
		}
	}
}
