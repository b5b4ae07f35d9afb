using System;
using System.Text.RegularExpressions;


namespace Logic{
	public class CNWorldM  {

		public CNWorldM(){

		}

		/// <summary>
		/// 是否存在中文字符
		/// </summary>
		/// <returns><c>true</c>, if CN world was ised, <c>false</c> otherwise.</returns>
		/// <param name="str">String.</param>
		public static bool IsCNWorld(string str){
			// Matches one character in the range U+4E00 to U+9FA5, the basic CJK unified ideograph
			// block. A single such character is enough for true.
			Regex reg = new Regex(@"[\u4e00-\u9fa5]");
			return reg.IsMatch (str);
		}
	}
}
