// Stand-in for the game's servers (account server, game server, server-list web host): the rules
// file that answers the commands the stand-in has no code for. A line is
//   COMMAND MESSAGE LPC-TEXT
// (several lines of one command are sent in their order); `$key` in the text is replaced by the
// LPC text of the command's argument `key` ((undefined) when it has none). `#` starts a comment.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using Logic.LPC;

namespace Server
{
	public class Rules
	{
		private Dictionary<string, List<KeyValuePair<string, string>>> replies = new Dictionary<string, List<KeyValuePair<string, string>>>();

		public Rules(string file)
		{
			if (file == null || !File.Exists(file))
			{
				return;
			}
			foreach (string raw in File.ReadAllLines(file))
			{
				string line = raw.Trim();
				if (line.Length == 0 || line.StartsWith("#"))
				{
					continue;
				}
				string[] parts = line.Split((char[])null, 3, StringSplitOptions.RemoveEmptyEntries);
				string cmd = parts[0].ToUpper();
				if (!replies.ContainsKey(cmd))
				{
					replies[cmd] = new List<KeyValuePair<string, string>>();
				}
				replies[cmd].Add(new KeyValuePair<string, string>(parts.Length > 1 ? parts[1] : "", parts.Length > 2 ? parts[2] : "([])"));
			}
		}

		public bool Has(string cmd)
		{
			return replies.ContainsKey(cmd.ToUpper());
		}

		/// <summary>
		/// The messages that answer the command, with its arguments put in.
		/// </summary>
		public List<KeyValuePair<string, string>> Answer(string cmd, LPCValue args)
		{
			List<KeyValuePair<string, string>> list = new List<KeyValuePair<string, string>>();
			List<KeyValuePair<string, string>> found;
			if (replies.TryGetValue(cmd.ToUpper(), out found))
			{
				foreach (KeyValuePair<string, string> r in found)
				{
					list.Add(new KeyValuePair<string, string>(r.Key, Substitute(r.Value, args)));
				}
			}
			return list;
		}

		/// <summary>
		/// Replaces each `$key` by the LPC text of args' value at key.
		/// </summary>
		public static string Substitute(string text, LPCValue args)
		{
			return Regex.Replace(text, @"\$([A-Za-z_][A-Za-z0-9_]*)", delegate(Match m)
			{
				LPCValue v = args != null && args.IsMapping ? args.AsMapping[m.Groups[1].Value] : null;
				return v == null ? "(undefined)" : LPCSaveString.SaveToString(v);
			});
		}
	}
}
