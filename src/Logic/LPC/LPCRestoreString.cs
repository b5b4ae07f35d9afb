/*
 * Parses text into an LPCValue with a recursive-descent reader whose only state is the text and a
 * cursor. ReadValue picks the kind from the next token and calls the matching reader, which
 * recurses back into ReadValue for elements, keys and values; Take and Expect match fixed tokens
 * after skipping blanks. Any syntax error surfaces as a FormatException that RestoreFromString
 * turns into null.
 */
namespace Logic.LPC {
	using System;
	using System.Collections.Generic;
	using System.Globalization;

	/*
	 * 从字符串恢复LPC值：LPCSaveString.SaveToString 的逆操作。
	 * Reads ints, floats, "strings", :hex: buffers, ({ arrays }), ([ key:value mappings ]) and
	 * (undefined). Blanks between tokens are skipped and the comma after the last element may be
	 * left out. Empty text, or text that is not one whole value, gives null.
	 */
	public class LPCRestoreString {
		private string text;
		private int pos;

		private LPCRestoreString(string text){
			this.text = text;
		}

		public static LPCValue RestoreFromString(string str){
			if (str == null)
				return null;
			LPCRestoreString reader = new LPCRestoreString(str);
			try {
				LPCValue v = reader.ReadValue();
				reader.SkipBlanks();
				// Trailing text after a complete value makes the whole input fail: "1 2" reads 1,
				// skips to the 2 and returns null.
				if (reader.pos != str.Length)
					return null;
				return v;
			} catch (FormatException){
				return null;
			}
		}

		private void SkipBlanks(){
			while (pos < text.Length && char.IsWhiteSpace(text[pos]))
				pos++;
		}

		/// <summary>
		/// Blanks are skipped even when the token then fails to match, and a token running past the
		/// end of the text never matches.
		/// </summary>
		private bool Take(string token){
			SkipBlanks();
			if (string.CompareOrdinal(text, pos, token, 0, token.Length) != 0)
				return false;
			pos += token.Length;
			return true;
		}

		private void Expect(string token){
			if (!Take(token))
				throw new FormatException(string.Format("'{0}' expected at {1}", token, pos));
		}

		private LPCValue ReadValue(){
			SkipBlanks();
			if (pos >= text.Length)
				throw new FormatException("value expected");
			char c = text[pos];
			if (c == '"')
				return LPCValueFactory.Create(ReadString());
			if (c == ':')
				return ReadBuffer();
			// These token checks run only after the quote and colon tests, and text matching none
			// of them falls to ReadNumber, which throws when no number is there, as for "abc".
			if (Take("({"))
				return ReadArray();
			if (Take("(["))
				return ReadMapping();
			if (Take("(undefined)"))
				return new LPCValue();
			return ReadNumber();
		}

		private string ReadString(){
			pos++;
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			while (true){
				if (pos >= text.Length)
					throw new FormatException("unterminated string");
				char c = text[pos++];
				if (c == '"')
					return sb.ToString();
				if (c != '\\'){
					sb.Append(c);
					continue;
				}
				if (pos >= text.Length)
					throw new FormatException("unterminated string");
				char e = text[pos++];
				switch (e){
				case 'n': sb.Append('\n'); break;
				case 'r': sb.Append('\r'); break;
				case 't': sb.Append('\t'); break;
				default: sb.Append(e); break;	// \\ and \" and any other escaped character
				}
			}
		}

		// Hex digits in pairs, one byte each. An odd count is read as if it had a leading 0.
		private LPCValue ReadBuffer(){
			pos++;
			int end = text.IndexOf(':', pos);
			if (end < 0)
				throw new FormatException("unterminated buffer");
			string hex = text.Substring(pos, end - pos);
			// The cursor moves past the closing colon before the digits are checked; ":abc:"
			// becomes two bytes, 0x0a and 0xbc, and "::" an empty buffer.
			pos = end + 1;
			if (hex.Length % 2 == 1)
				hex = "0" + hex;
			byte[] buf = new byte[hex.Length / 2];
			for (int i = 0; i < buf.Length; i++){
				if (!byte.TryParse(hex.Substring(i * 2, 2), NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out buf[i]))
					throw new FormatException("bad buffer");
			}
			LPCValue v = new LPCValue();
			v.AsBuffer = buf;
			return v;
		}

		private LPCValue ReadArray(){
			LPCValue ret = LPCValueFactory.CreateArray();
			// A closing token is tried before each element, so "({ })" is empty and "({ 1, 2, })"
			// and "({ 1, 2 })" both give two elements.
			while (!Take("})")){
				ret.AsArray.Add(ReadValue());
				if (!Take(",")){
					Expect("})");
					break;
				}
			}
			return ret;
		}

		private LPCValue ReadMapping(){
			LPCValue ret = LPCValueFactory.CreateMapping();
			while (!Take("])")){
				LPCValue key = ReadValue();
				Expect(":");
				LPCValue v = ReadValue();
				// A repeated key keeps its first place with the last value, since Add overwrites;
				// a float or array key throws.
				if (key.IsInt)
					ret.AsMapping.Add(key.AsInt, v);
				else if (key.IsString)
					ret.AsMapping.Add(key.AsString, v);
				else
					throw new FormatException("mapping key must be int or string");
				if (!Take(",")){
					Expect("])");
					break;
				}
			}
			return ret;
		}

		// -?digits is an int; with a point or an exponent it is a float.
		private LPCValue ReadNumber(){
			int start = pos;
			bool isFloat = false;
			if (pos < text.Length && (text[pos] == '-' || text[pos] == '+'))
				pos++;
			while (pos < text.Length){
				char c = text[pos];
				if (char.IsDigit(c)){
					pos++;
				}else if (c == '.'){
					isFloat = true;
					pos++;
				}else if ((c == 'e' || c == 'E') && pos > start){
					isFloat = true;
					pos++;
					if (pos < text.Length && (text[pos] == '-' || text[pos] == '+'))
						pos++;
				}else{
					break;
				}
			}
			string s = text.Substring(start, pos - start);
			if (!isFloat){
				int i;
				// An int too large for int32, such as 3000000000, fails here and falls through to
				// the float parse.
				if (int.TryParse(s, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out i))
					return LPCValueFactory.Create(i);
			}
			float f;
			if (float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out f))
				return LPCValueFactory.Create(f);
			throw new FormatException(string.Format("bad value at {0}", start));
		}
	}
}
