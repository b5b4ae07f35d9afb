using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Logic.LPC;

namespace Logic
{
	/// <summary>
	/// The client's two connections: the account server (AAA) and the game server (GS), with the
	/// account record, the per-connection values and the server clock.
	/// On the wire (TCP, both ways) a packet is [int32 length][int32 message id][payload], both
	/// ints big-endian; length counts the bytes after itself (4 + payload). The payload is the
	/// LPC value in the text form of LPCSaveString, UTF-8. Command ids come from MsgM's "send"
	/// table, message ids from the table PktAnalyser loads.
	/// </summary>
	public static class Communicate
	{
		private static Connector aaa = new Connector("CONNECT_TO_AAA");
		private static Connector gs = new Connector("CONNECT_TO_GS");
		private static Dbase accountInfo = new Dbase();
		private static Dictionary<string, object> currInfo = new Dictionary<string, object>();

		// Server time (Unix seconds) at the moment the clock was last set, and the time since.
		private static int serverTimeBase = (int)DateTimeOffset.UtcNow.ToUnixTimeSeconds();
		private static Stopwatch serverClock = Stopwatch.StartNew();
		private static int serverStartTime = 0;

		public static Connector AAAConnector { get { return aaa; } }

		public static Connector GSConnector { get { return gs; } }

		/// <summary>
		/// The account and session record: account, password, aaa_ip/aaa_port, the account
		/// server's reply (account_result, auth_key, seed, gs_ip, gs_port, dist, server, ...).
		/// </summary>
		public static Dbase AccountInfo { get { return accountInfo; } }

		public static Dictionary<string, object> CurrInfo { get { return currInfo; } }

		/// <summary>
		/// The server's time in Unix seconds: the time msg_login gave, running on since. Until then
		/// this machine's time.
		/// </summary>
		public static int ServerTime
		{
			get { return serverTimeBase + (int)serverClock.Elapsed.TotalSeconds; }
		}

		/// <summary>
		/// Sets the server clock: serverTime is the server's current time in Unix seconds (decimal
		/// text), startTime the time the server started.
		/// </summary>
		public static void SetServerStartTime(string serverTime, int startTime)
		{
			serverTimeBase = (int)long.Parse(serverTime.Trim());
			serverClock.Restart();
			serverStartTime = startTime;
		}

		/// <summary>
		/// Starts connecting to the account server; the AAAConnector's wait for "connect_to_aaa"
		/// fires when it is up, or its timeout task runs when it fails.
		/// </summary>
		public static bool Connect2AAA(string ip, int port)
		{
			return aaa.Connect(ip, port);
		}

		/// <summary>
		/// Starts connecting to the game server; see Connect2AAA ("connect_to_gs").
		/// </summary>
		public static bool Connect2GS(string ip, int port)
		{
			return gs.Connect(ip, port);
		}

		public static bool Send2AAA(string cmd, LPCValue para)
		{
			return aaa.Send(cmd, para);
		}

		public static bool Send2GS(string cmd, LPCValue para)
		{
			return gs.Send(cmd, para);
		}

		/// <summary>
		/// A call that packs the payload into an array: its one LPC value is the payload.
		/// </summary>
		public static bool Send2GS(string cmd, object[] para)
		{
			return gs.Send(cmd, para[0] as LPCValue);
		}

		public static bool IsConnected()
		{
			return aaa.IsConnected || gs.IsConnected;
		}

		public static bool IsConnectedAAA()
		{
			return aaa.IsConnected;
		}

		public static bool IsConnectedGS()
		{
			return gs.IsConnected;
		}

		/// <summary>
		/// Closes both connections, drops their waits and raises MsgM.eventDisconnect once.
		/// </summary>
		public static void Disconnect()
		{
			aaa.Close();
			gs.Close();
			MsgM.RaiseDisconnect();
		}
	}

	/// <summary>
	/// One TCP connection to a server. A reader thread collects what arrives; Update (main
	/// thread, every frame) hands it on to MsgM and counts down the waits.
	/// </summary>
	public class Connector
	{
		// What the reader thread saw: connected (ok or not), a packet, or the end of the socket.
		private class Event
		{
			public int generation;
			public bool connect;
			public bool ok;
			public int id;
			public byte[] payload;
		}

		private class Wait
		{
			public float left;
			public Task onArrived;
			public Task onTimeout;
		}

		private string connectMsg;
		private TcpClient client;
		private NetworkStream stream;
		private bool connected;
		// Counts the sockets; events of a socket that was replaced or closed are dropped.
		private int generation;
		private List<Event> events = new List<Event>();
		private Dictionary<string, Wait> waits = new Dictionary<string, Wait>();

		public Connector(string connectMsg)
		{
			this.connectMsg = connectMsg;
		}

		public bool IsConnected { get { return connected; } }

		// The socket now in use; what was read from an earlier one is not handled.
		internal int Generation { get { return generation; } }

		/// <summary>
		/// Waits for a message (or the connect pseudo-message) from this connection: onArrived
		/// (may be null) runs when it has been handled, onTimeout when it has not come within
		/// timeout seconds. A new wait for the same name replaces the old one.
		/// </summary>
		public void WaitMsgArrival(string msg, float timeout, Task onArrived, Task onTimeout)
		{
			waits[msg.ToUpper()] = new Wait { left = timeout, onArrived = onArrived, onTimeout = onTimeout };
		}

		public void RemoveWaitMsg(string msg)
		{
			waits.Remove(msg.ToUpper());
		}

		internal bool Connect(string ip, int port)
		{
			CloseSocket();
			TcpClient c = new TcpClient();
			int gen = generation;
			client = c;
			Thread reader = new Thread(delegate() { Read(c, ip, port, gen); });
			reader.IsBackground = true;
			reader.Start();
			return true;
		}

		// Reader thread: connects, then reads packets until the socket ends.
		private void Read(TcpClient c, string ip, int port, int gen)
		{
			bool wasConnected = false;
			try
			{
				c.Connect(ip, port);
				wasConnected = true;
				Post(new Event { generation = gen, connect = true, ok = true });
				NetworkStream s = c.GetStream();
				byte[] header = new byte[4];
				while (ReadFull(s, header))
				{
					int length = ReadInt(header, 0);
					if (length < 4)
					{
						break;
					}
					byte[] body = new byte[length];
					if (!ReadFull(s, body))
					{
						break;
					}
					byte[] payload = new byte[length - 4];
					Array.Copy(body, 4, payload, 0, payload.Length);
					Post(new Event { generation = gen, id = ReadInt(body, 0), payload = payload });
				}
			}
			catch (Exception)
			{
			}
			Post(new Event { generation = gen, connect = !wasConnected, ok = false });
		}

		private static bool ReadFull(NetworkStream s, byte[] buf)
		{
			int got = 0;
			while (got < buf.Length)
			{
				int n = s.Read(buf, got, buf.Length - got);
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

		private void Post(Event e)
		{
			lock (events)
			{
				events.Add(e);
			}
		}

		internal bool Send(string cmd, LPCValue para)
		{
			if (!connected)
			{
				return false;
			}
			int id = MsgM.MsgID("send", cmd);
			if (id == 0)
			{
				UnityEngine.Debug.LogWarning(string.Format("Communicate: no id for command {0}", cmd));
				return false;
			}
			byte[] payload = Encoding.UTF8.GetBytes(LPCSaveString.SaveToString(para));
			byte[] packet = new byte[8 + payload.Length];
			WriteInt(packet, 0, 4 + payload.Length);
			WriteInt(packet, 4, id);
			Array.Copy(payload, 0, packet, 8, payload.Length);
			try
			{
				stream.Write(packet, 0, packet.Length);
				return true;
			}
			catch (Exception ex)
			{
				if (ex is IOException || ex is SocketException || ex is ObjectDisposedException)
				{
					MsgM.EnqueueClosed(this, generation);
					return false;
				}
				throw;
			}
		}

		/// <summary>
		/// Closes the socket quietly (no eventDisconnect) and drops the waits.
		/// </summary>
		public void Close()
		{
			CloseSocket();
			waits.Clear();
		}

		// Closes the socket and keeps the waits (the login code waits for the connect first).
		private void CloseSocket()
		{
			generation++;
			connected = false;
			stream = null;
			if (client != null)
			{
				client.Close();
				client = null;
			}
		}

		// The socket of that generation ended: true when it was still this connector's socket.
		internal bool Lost(int gen)
		{
			if (gen != generation)
			{
				return false;
			}
			Close();
			return true;
		}

		/// <summary>
		/// Main thread, every frame: takes what the reader thread saw (connect result, packets for
		/// MsgM, the end of the socket) and runs the timeout task of each wait whose time is up.
		/// </summary>
		public void Update(float delta)
		{
			Event[] seen;
			lock (events)
			{
				seen = events.ToArray();
				events.Clear();
			}
			foreach (Event e in seen)
			{
				if (e.generation != generation)
				{
					continue;
				}
				if (e.connect)
				{
					Connected(e.ok);
				}
				else if (e.payload != null)
				{
					string msg;
					LPCValue para;
					if (PktAnalyser.Analyse(e.id, e.payload, out msg, out para))
					{
						MsgM.Enqueue(this, generation, msg, para);
					}
					else
					{
						UnityEngine.Debug.LogWarning(string.Format("Communicate: packet {0} dropped ({1})", e.id, msg));
					}
				}
				else
				{
					MsgM.EnqueueClosed(this, generation);
				}
			}
			foreach (KeyValuePair<string, Wait> w in new List<KeyValuePair<string, Wait>>(waits))
			{
				w.Value.left -= delta;
				if (w.Value.left > 0f || !waits.ContainsKey(w.Key) || waits[w.Key] != w.Value)
				{
					continue;
				}
				waits.Remove(w.Key);
				RunTask(w.Value.onTimeout, w.Key);
			}
		}

		// The connect attempt ended: up fires the connect wait, failure runs its timeout at once.
		private void Connected(bool ok)
		{
			Wait w;
			if (waits.TryGetValue(connectMsg, out w))
			{
				waits.Remove(connectMsg);
			}
			if (ok)
			{
				connected = true;
				stream = client.GetStream();
				if (w != null)
				{
					RunTask(w.onArrived, connectMsg);
				}
			}
			else
			{
				CloseSocket();
				if (w != null)
				{
					RunTask(w.onTimeout, connectMsg);
				}
			}
		}

		// MsgM has handled msg from this connection: its wait, if any, is fired.
		internal void Arrived(string msg, LPCValue para)
		{
			Wait w;
			if (!waits.TryGetValue(msg, out w))
			{
				return;
			}
			waits.Remove(msg);
			RunTask(w.onArrived, msg, para);
		}

		// Runs a wait's task (if any); an exception is logged so the rest of the frame's work goes on.
		private static void RunTask(Task t, params object[] list)
		{
			if (t == null)
			{
				return;
			}
			try
			{
				t.Run(list);
			}
			catch (Exception ex)
			{
				UnityEngine.Debug.LogError(string.Format("Communicate: wait {0}: {1}", list[0], ex));
			}
		}
	}
}
