/*
 * Wraps a list of LPC values that callers index, grow, shrink and sort in place; IndexOf and
 * ContentEquals compare by content through LPCValue.Equals, and the text form is LPCSaveString's
 * for the list wrapped in a value.
 */
namespace Logic.LPC {
	using System;
	using System.Collections.Generic;

	/*
	 * LPC数组：有序的LPC值列表。
	 */
	public class LPCArray {
		private List<LPCValue> values = new List<LPCValue>();

		public LPCArray(){
		}

		public int Count {
			get { return values.Count; }
		}

		public LPCValue this[int index] {
			get { return values[index]; }
			set { values[index] = value; }
		}

		public IEnumerable<LPCValue> Values {
			get { return values; }
		}

		public void Add(LPCValue v){
			values.Add(v);
		}

		// Adds every element of another array, in its order.
		public void Append(LPCArray other){
			values.AddRange(other.values);
		}

		public void Set(int index, LPCValue v){
			values[index] = v;
		}

		public void RemoveAt(int index){
			values.RemoveAt(index);
		}

		// The index of the first element equal in content, or -1.
		public int IndexOf(LPCValue v){
			for (int i = 0; i < values.Count; i++){
				// A null element matches only a null argument; otherwise LPCValue.Equals decides,
				// so searching for Create(2f) finds an int 2.
				if (values[i] == null ? v == null : values[i].Equals(v))
					return i;
			}
			return -1;
		}

		public void Sort(Comparison<LPCValue> comparison){
			values.Sort(comparison);
		}

		internal bool ContentEquals(LPCArray other){
			if (other.values.Count != values.Count)
				return false;
			for (int i = 0; i < values.Count; i++){
				// Order matters here: ({1, 2}) and ({2, 1}) differ.
				if (!Object.Equals(values[i], other.values[i]))
					return false;
			}
			return true;
		}

		public override string ToString(){
			LPCValue v = new LPCValue();
			v.AsArray = this;
			return v.ToString();
		}
	}
}
