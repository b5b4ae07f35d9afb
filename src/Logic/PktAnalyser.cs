using System.Text;
using Logic.LPC;

namespace Logic
{
	/// <summary>
	/// Reads the packets that arrive from the servers. The communicate file names every message
	/// the client receives (`id name` a line); a packet's payload is its LPC value in the text form
	/// of LPCSaveString (UTF-8), read back with LPCRestoreString.
	/// </summary>
	public static class PktAnalyser
	{
		/// <summary>
		/// How the payload of the described messages is packed. ET_MAPPING: each is a mapping, so
		/// an empty payload is an empty mapping.
		/// </summary>
		public enum EncapType
		{
			ET_MAPPING,
		}

		// The kind under which MsgM keeps the table of received messages.
		internal static string commKind = "communicate";
		private static EncapType encapType = EncapType.ET_MAPPING;

		/// <summary>
		/// Loads (replaces) the table of received messages from the content of the file.
		/// </summary>
		public static void LoadCommDescFile(string name, string content, EncapType type)
		{
			MsgM.LoadMessageFile(name, content.Split('\n'));
			commKind = name;
			encapType = type;
		}

		/// <summary>
		/// The upper-case name and the value of a packet; false when the id is not in the table or
		/// the payload is no LPC value.
		/// </summary>
		internal static bool Analyse(int id, byte[] payload, out string msg, out LPCValue para)
		{
			para = null;
			msg = MsgM.MsgName(commKind, id);
			if (msg == null)
			{
				return false;
			}
			string text = Encoding.UTF8.GetString(payload);
			if (text.Trim().Length == 0 && encapType == EncapType.ET_MAPPING)
			{
				para = LPCValueFactory.CreateMapping();
				return true;
			}
			para = LPCRestoreString.RestoreFromString(text);
			return para != null;
		}
	}
}
