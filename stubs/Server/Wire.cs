// Stand-in for the game's servers (account server, game server, server-list web host): the wire.
// A packet is [int32 length][int32 message id][payload], both ints big-endian, the length counting
// the bytes after itself (4 + payload); the payload is the LPC value in the text form of
// LPCSaveString (UTF-8). Ids come from the client's message-name files: send.txt names what the
// client sends (the commands read here), communicate.txt what it receives (the messages sent here).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Text;
using Logic.LPC;

namespace Server
{
	public class MessageNames
	{
		private Dictionary<int, string> commands = new Dictionary<int, string>();
		private Dictionary<string, int> messages = new Dictionary<string, int>();

		/// <summary>
		/// Reads send.txt and communicate.txt (`id name` a line) from the folder.
		/// </summary>
		public MessageNames(string folder)
		{
			foreach (KeyValuePair<int, string> e in Read(Path.Combine(folder, "send.txt")))
			{
				commands[e.Key] = e.Value;
			}
			foreach (KeyValuePair<int, string> e in Read(Path.Combine(folder, "communicate.txt")))
			{
				messages[e.Value] = e.Key;
			}
		}

		private static List<KeyValuePair<int, string>> Read(string file)
		{
			List<KeyValuePair<int, string>> list = new List<KeyValuePair<int, string>>();
			foreach (string raw in File.ReadAllLines(file))
			{
				string[] parts = raw.Trim().Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
				int id;
				if (parts.Length == 2 && int.TryParse(parts[0], out id))
				{
					list.Add(new KeyValuePair<int, string>(id, parts[1].ToUpper()));
				}
			}
			return list;
		}

		/// <summary>
		/// The name of a command the client sent, or null.
		/// </summary>
		public string Command(int id)
		{
			string name;
			return commands.TryGetValue(id, out name) ? name : null;
		}

		/// <summary>
		/// The id of a message to the client, or 0.
		/// </summary>
		public int Message(string name)
		{
			int id;
			return messages.TryGetValue(name.ToUpper(), out id) ? id : 0;
		}
	}

	/// <summary>
	/// One client connection: reads packets, writes messages.
	/// </summary>
	public class Connection
	{
		private TcpClient client;
		private NetworkStream stream;
		private MessageNames names;

		public Connection(TcpClient client, MessageNames names)
		{
			this.client = client;
			this.names = names;
			stream = client.GetStream();
		}

		// The account logged in on this connection (null before).
		public string Account;

		public string Peer { get { return client.Client.RemoteEndPoint.ToString(); } }

		/// <summary>
		/// Reads the next packet: false at the end of the stream.
		/// </summary>
		public bool Read(out int id, out string payload)
		{
			id = 0;
			payload = null;
			byte[] header = new byte[4];
			if (!ReadFull(header))
			{
				return false;
			}
			int length = ReadInt(header, 0);
			if (length < 4)
			{
				return false;
			}
			byte[] body = new byte[length];
			if (!ReadFull(body))
			{
				return false;
			}
			id = ReadInt(body, 0);
			payload = Encoding.UTF8.GetString(body, 4, length - 4);
			return true;
		}

		/// <summary>
		/// Sends a message: false when its name has no id or the connection is gone.
		/// </summary>
		public bool Send(string msg, LPCValue para)
		{
			int id = names.Message(msg);
			if (id == 0)
			{
				return false;
			}
			byte[] payload = Encoding.UTF8.GetBytes(LPCSaveString.SaveToString(para));
			byte[] packet = new byte[8 + payload.Length];
			WriteInt(packet, 0, 4 + payload.Length);
			WriteInt(packet, 4, id);
			Array.Copy(payload, 0, packet, 8, payload.Length);
			try
			{
				lock (this)
				{
					stream.Write(packet, 0, packet.Length);
				}
				return true;
			}
			catch (Exception ex) when (ex is IOException || ex is ObjectDisposedException || ex is SocketException)
			{
				return false;
			}
		}

		public void Close()
		{
			client.Close();
		}

		private bool ReadFull(byte[] buf)
		{
			int got = 0;
			while (got < buf.Length)
			{
				int n;
				try
				{
					n = stream.Read(buf, got, buf.Length - got);
				}
				catch (Exception ex) when (ex is IOException || ex is ObjectDisposedException || ex is SocketException)
				{
					return false;
				}
				if (n <= 0)
				{
					return false;
				}
				got += n;
			}
			return true;
		}

		private static int ReadInt(byte[] b, int at)
		{
			return (b[at] << 24) | (b[at + 1] << 16) | (b[at + 2] << 8) | b[at + 3];
		}

		private static void WriteInt(byte[] b, int at, int v)
		{
			b[at] = (byte)(v >> 24);
			b[at + 1] = (byte)(v >> 16);
			b[at + 2] = (byte)(v >> 8);
			b[at + 3] = (byte)v;
		}
	}
}
