// Stand-in for the game's servers (account server, game server, server-list web host): the web
// host's answers. GET /serverlist gives the server list; GET /register.do?username=&password=
// (RegisterUI: the password as its md5) registers an account, which the account server then
// checks the password of, and answers JSON {status, message} (a name taken: not OK); GET
// /bundle/<pack>.zip gives a zip of the bundle files that the packs file lists for the pack (a line:
// the pack's file name, then the files of the bundle folder it holds), any other pack is not found.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.IO.Compression;
using System.Text;
using System.Web;

namespace Server
{
	public partial class StandIn
	{
		// The body of the answer to GET path?query, null when there is nothing at path.
		private byte[] Web(string path, string query)
		{
			if (path == "/serverlist")
			{
				return Encoding.UTF8.GetBytes(ServerList());
			}
			if (path == "/register.do")
			{
				NameValueCollection q = HttpUtility.ParseQueryString(query);
				string name = q["username"] ?? "";
				bool taken = registered.ContainsKey(name);
				if (!taken)
				{
					registered[name] = q["password"] ?? "";
				}
				Log("http: register {0}: {1}", name, taken ? "the name is taken" : "registered");
				return Encoding.UTF8.GetBytes(taken ? "{\"status\":\"FAIL\",\"message\":\"the account name is taken\"}" : "{\"status\":\"OK\"}");
			}
			string pack = path.StartsWith("/bundle/") ? Uri.UnescapeDataString(path.Substring(8)) : "";
			foreach (string line in settings.Packs != null && File.Exists(settings.Packs) ? File.ReadAllLines(settings.Packs) : new string[0])
			{
				string[] files = line.Trim().Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
				if (files.Length == 0 || files[0] != pack)
				{
					continue;
				}
				MemoryStream zip = new MemoryStream();
				using (ZipArchive a = new ZipArchive(zip, ZipArchiveMode.Create, true))
				{
					for (int i = 1; i < files.Length; i++)
					{
						a.CreateEntryFromFile(Path.Combine(settings.Bundles, files[i]), files[i]);
					}
				}
				return zip.ToArray();
			}
			return null;
		}
	}
}
