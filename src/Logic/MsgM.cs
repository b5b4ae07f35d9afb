using System;
using System.Collections.Generic;
using UnityEngine;
using Logic.LPC;

namespace Logic
{
	/// <summary>
	/// Message manager: the message-name tables (name <-> id, one table per kind: "send" for the
	/// commands the client sends, "communicate" for the messages it receives), the handlers and
	/// hooks, and the queue of arrived messages. Message names are case-insensitive; everything is
	/// kept and passed on under the upper-case name.
	/// App.Init loads the tables shipped in Resources (etc/send, etc/communicate) before
	/// RegisterCmds.Init; msg_communicate_file replaces them.
	/// </summary>
	public class MsgM
	{
		public delegate void DisconnectHook();

		/// <summary>
		/// Raised on the main thread when a connection is lost or Communicate.Disconnect is called.
		/// </summary>
		public static event DisconnectHook eventDisconnect;

		// One message arrived on a connector, or (closed) the connector's socket was closed.
		private class Arrival
		{
			public Connector connector;
			public string msg;
			public LPCValue para;
			public bool closed;
			public int generation;
		}

		private static Dictionary<string, Dictionary<string, int>> ids = new Dictionary<string, Dictionary<string, int>>();
		private static Dictionary<string, Dictionary<int, string>> names = new Dictionary<string, Dictionary<int, string>>();
		private static Dictionary<string, MsgHandler> agents = new Dictionary<string, MsgHandler>();
		private static Dictionary<string, List<KeyValuePair<string, MsgHook>>> recvHooks = new Dictionary<string, List<KeyValuePair<string, MsgHook>>>();
		private static Dictionary<string, List<KeyValuePair<string, MsgHook>>> doneHooks = new Dictionary<string, List<KeyValuePair<string, MsgHook>>>();
		private static List<KeyValuePair<string, MsgFilterHook>> filterHooks = new List<KeyValuePair<string, MsgFilterHook>>();
		private static Queue<Arrival> queue = new Queue<Arrival>();

		/// <summary>
		/// Loads the table of one kind from `id name` lines, replacing what that kind held. Blank
		/// lines and lines of another form are skipped.
		/// </summary>
		public static void LoadMessageFile(string kind, string[] lines)
		{
			Dictionary<string, int> byName = new Dictionary<string, int>();
			Dictionary<int, string> byId = new Dictionary<int, string>();
			foreach (string line in lines)
			{
				string[] parts = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
				int id;
				if (parts.Length != 2 || !int.TryParse(parts[0], out id))
				{
					continue;
				}
				string name = parts[1].ToUpper();
				byName[name] = id;
				byId[id] = name;
			}
			ids[kind] = byName;
			names[kind] = byId;
		}

		/// <summary>
		/// The id of a message or command name in the loaded tables; 0 when no table holds it.
		/// </summary>
		public static int MsgID(string name)
		{
			name = name.ToUpper();
			foreach (Dictionary<string, int> table in ids.Values)
			{
				int id;
				if (table.TryGetValue(name, out id))
				{
					return id;
				}
			}
			return 0;
		}

		// The id of a name in the table of one kind; 0 when it holds no such name.
		internal static int MsgID(string kind, string name)
		{
			Dictionary<string, int> table;
			int id;
			if (ids.TryGetValue(kind, out table) && table.TryGetValue(name.ToUpper(), out id))
			{
				return id;
			}
			return 0;
		}

		// The name of an id in the table of one kind; null when it holds no such id.
		internal static string MsgName(string kind, int id)
		{
			Dictionary<int, string> table;
			string name;
			if (names.TryGetValue(kind, out table) && table.TryGetValue(id, out name))
			{
				return name;
			}
			return null;
		}

		/// <summary>
		/// Registers the handler of a message id. It is kept under the message's name, so it stays
		/// registered when msg_communicate_file gives the message another id.
		/// </summary>
		public static void RegisterAgent(int id, MsgHandler handler)
		{
			string name = MsgName(PktAnalyser.commKind, id);
			if (name == null)
			{
				foreach (Dictionary<int, string> table in names.Values)
				{
					if (table.TryGetValue(id, out name))
					{
						break;
					}
				}
			}
			if (name == null)
			{
				Debug.LogWarning(string.Format("MsgM: no message with id {0} for {1}", id, handler.GetName()));
				return;
			}
			agents[name] = handler;
		}

		/// <summary>
		/// Hook run after the handler of msg (also when the message has no handler). A hook
		/// registered again under the same key replaces the old one.
		/// </summary>
		public static void RegisterDoneHook(string msg, string key, MsgHook f)
		{
			SetHook(doneHooks, msg, key, f);
		}

		public static void RemoveDoneHook(string msg, string key)
		{
			SetHook(doneHooks, msg, key, null);
		}

		/// <summary>
		/// Hook run before the handler of msg.
		/// </summary>
		public static void RegisterRecvHook(string msg, string key, MsgHook f)
		{
			SetHook(recvHooks, msg, key, f);
		}

		/// <summary>
		/// Hook that sees every arrived message first, with its upper-case name; when it returns
		/// true the message is taken (its holder may replay it later with Execute) and goes no
		/// further.
		/// </summary>
		public static void RegisterFilterHook(string key, MsgFilterHook f)
		{
			filterHooks.RemoveAll(delegate(KeyValuePair<string, MsgFilterHook> h) { return h.Key == key; });
			filterHooks.Add(new KeyValuePair<string, MsgFilterHook>(key, f));
		}

		// Adds, replaces (same key) or with f null removes a hook of msg.
		private static void SetHook(Dictionary<string, List<KeyValuePair<string, MsgHook>>> hooks, string msg, string key, MsgHook f)
		{
			msg = msg.ToUpper();
			List<KeyValuePair<string, MsgHook>> list;
			if (!hooks.TryGetValue(msg, out list))
			{
				list = new List<KeyValuePair<string, MsgHook>>();
				hooks[msg] = list;
			}
			int i = list.FindIndex(delegate(KeyValuePair<string, MsgHook> h) { return h.Key == key; });
			if (f == null)
			{
				if (i >= 0)
				{
					list.RemoveAt(i);
				}
			}
			else if (i >= 0)
			{
				list[i] = new KeyValuePair<string, MsgHook>(key, f);
			}
			else
			{
				list.Add(new KeyValuePair<string, MsgHook>(key, f));
			}
		}

		/// <summary>
		/// Handles a message now, without the filter hooks: receive hooks, the handler, done hooks.
		/// An exception of one of them is logged and the rest still run.
		/// </summary>
		public static void Execute(string msg, LPCValue para)
		{
			msg = msg.ToUpper();
			RunHooks(recvHooks, msg, para);
			MsgHandler handler;
			if (agents.TryGetValue(msg, out handler))
			{
				try
				{
					handler.Go(para);
				}
				catch (Exception ex)
				{
					Debug.LogError(string.Format("MsgM: {0}: {1}", msg, ex));
				}
			}
			RunHooks(doneHooks, msg, para);
		}

		private static void RunHooks(Dictionary<string, List<KeyValuePair<string, MsgHook>>> hooks, string msg, LPCValue para)
		{
			List<KeyValuePair<string, MsgHook>> list;
			if (!hooks.TryGetValue(msg, out list))
			{
				return;
			}
			// A hook may register or remove hooks, so the hooks of this moment run.
			foreach (KeyValuePair<string, MsgHook> h in list.ToArray())
			{
				try
				{
					h.Value(msg, para);
				}
				catch (Exception ex)
				{
					Debug.LogError(string.Format("MsgM: hook {0} of {1}: {2}", h.Key, msg, ex));
				}
			}
		}

		// Called by the connectors (main thread) for each message they read.
		internal static void Enqueue(Connector connector, int generation, string msg, LPCValue para)
		{
			lock (queue)
			{
				queue.Enqueue(new Arrival { connector = connector, msg = msg, para = para, generation = generation });
			}
		}

		// Called by a connector whose socket was closed, after the messages it read before.
		internal static void EnqueueClosed(Connector connector, int generation)
		{
			lock (queue)
			{
				queue.Enqueue(new Arrival { connector = connector, closed = true, generation = generation });
			}
		}

		internal static void RaiseDisconnect()
		{
			if (eventDisconnect != null)
			{
				eventDisconnect();
			}
		}

		/// <summary>
		/// Handles on the main thread the messages that arrived before this call, in order: filter
		/// hooks (the first that returns true takes the message), then Execute, then the wait of the
		/// connector for that message. A connection lost by the peer raises eventDisconnect.
		/// </summary>
		public static void Update()
		{
			int count;
			lock (queue)
			{
				count = queue.Count;
			}
			for (int i = 0; i < count; i++)
			{
				Arrival arrival;
				lock (queue)
				{
					arrival = queue.Dequeue();
				}
				if (arrival.closed)
				{
					if (arrival.connector.Lost(arrival.generation))
					{
						RaiseDisconnect();
					}
					continue;
				}
				// Messages of a connection that was closed since are not handled.
				if (arrival.generation != arrival.connector.Generation)
				{
					continue;
				}
				if (!Filter(arrival.msg, arrival.para))
				{
					Execute(arrival.msg, arrival.para);
				}
				arrival.connector.Arrived(arrival.msg, arrival.para);
			}
		}

		private static bool Filter(string msg, LPCValue para)
		{
			foreach (KeyValuePair<string, MsgFilterHook> h in filterHooks.ToArray())
			{
				try
				{
					if (h.Value(msg, para))
					{
						return true;
					}
				}
				catch (Exception ex)
				{
					Debug.LogError(string.Format("MsgM: filter {0} of {1}: {2}", h.Key, msg, ex));
				}
			}
			return false;
		}
	}
}
