/*
 * Keeps LPC values under boxed int or string keys, with a dictionary for lookup and a parallel
 * list recording each key's first insertion, so Keys, Values, Count and the debug text all follow
 * insertion order. Every write goes through Put and every removal through Drop, which keep both
 * collections holding the same keys and keep null out of the table.
 */
namespace Logic.LPC {
	using System;
	using System.Collections.Generic;
	using System.Text;

	/*
	 * LPC映射：以整数或字符串为键（1与"1"是两个键），保持插入顺序。
	 * A missing key reads as null; setting a key to null removes it.
	 */
	public class LPCMapping {
		private Dictionary<object, LPCValue> table = new Dictionary<object, LPCValue>();
		private List<object> order = new List<object>();

		public LPCMapping(){
		}

		public int Count {
			get { return order.Count; }
		}

		// The keys (boxed ints and strings) in insertion order, copied so a caller may change the
		// mapping while walking them.
		public List<object> Keys {
			get { return new List<object>(order); }
		}

		public List<LPCValue> Values {
			get {
				List<LPCValue> result = new List<LPCValue>(order.Count);
				foreach (object key in order)
					result.Add(table[key]);
				return result;
			}
		}

		public LPCValue this[string key] {
			get { return Get(key); }
			set { Put(key, value); }
		}

		public LPCValue this[int key] {
			get { return Get(key); }
			set { Put(key, value); }
		}

		// Add overwrites a key that is already there.
		public void Add(string key, LPCValue v){
			Put(key, v);
		}

		public void Add(int key, LPCValue v){
			Put(key, v);
		}

		public LPCValue GetValue(string key){
			return Get(key);
		}

		public void SetAs(string key, string v){
			Put(key, LPCValueFactory.Create(v));
		}

		public void SetAs(string key, int v){
			Put(key, LPCValueFactory.Create(v));
		}

		public bool ContainsKey(string key){
			return key != null && table.ContainsKey(key);
		}

		public bool ContainsKey(int key){
			return table.ContainsKey(key);
		}

		public bool Remove(string key){
			return Drop(key);
		}

		public bool Remove(int key){
			return Drop(key);
		}

		public void Clear(){
			table.Clear();
			order.Clear();
		}

		private LPCValue Get(object key){
			LPCValue v;
			if (key != null && table.TryGetValue(key, out v))
				return v;
			return null;
		}

		private void Put(object key, LPCValue v){
			if (v == null){
				Drop(key);
				return;
			}
			// Overwriting an existing key leaves its place in the order unchanged; only a new key
			// is appended.
			if (!table.ContainsKey(key))
				order.Add(key);
			table[key] = v;
		}

		private bool Drop(object key){
			// A key that is absent, or null, returns false and leaves the order untouched.
			if (key == null || !table.Remove(key))
				return false;
			order.Remove(key);
			return true;
		}

		internal bool ContentEquals(LPCMapping other){
			// Equal counts plus every key here found in the other with an equal value means the
			// same key set; order is not compared, so ([1:2, "a":3]) equals (["a":3, 1:2.0]).
			if (other.order.Count != order.Count)
				return false;
			foreach (KeyValuePair<object, LPCValue> kv in table){
				LPCValue v;
				if (!other.table.TryGetValue(kv.Key, out v) || !kv.Value.Equals(v))
					return false;
			}
			return true;
		}

		/*
		 * 调试用的多行描述：每个键一行，嵌套映射缩进两格。
		 */
		public string _GetDescription(int indent){
			StringBuilder sb = new StringBuilder();
			string pad = new string(' ', indent * 2);
			foreach (object key in order){
				LPCValue v = table[key];
				sb.Append(pad).Append(key is string ? LPCSaveString.SaveToString((string)key) : key.ToString()).Append(" : ");
				// A nested mapping starts on the next line one level deeper (two more spaces);
				// every other value, arrays included, stays on the key's line in its saved text.
				if (v.IsMapping){
					sb.Append("\n").Append(v.AsMapping._GetDescription(indent + 1));
				}else{
					sb.Append(v.ToString()).Append("\n");
				}
			}
			return sb.ToString();
		}

		public override string ToString(){
			LPCValue v = new LPCValue();
			v.AsMapping = this;
			return v.ToString();
		}
	}
}
