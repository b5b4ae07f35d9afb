//----------------------------------------------------------
// Description: 竞技场战斗记录
//-----------------------------------------------------------
using Logic;
using Logic.LPC;

namespace Logic
{
    //竞技场战斗记录
    public class MsgArenaRecord : MsgHandler
    {	//消息类标识名
        public MsgArenaRecord() { }

        //输出该消息类的标识名
        public string GetName() { return "msg_arena_record"; }

        /// <summary>
        /// Replaces the arena record data held by ArenaM with the list sent by the server.
        /// </summary>
        public void Go(LPCValue para)
        {
            LPCMapping source = para.AsMapping;
            // The list value is passed as an LPCValue, unconverted. Any parsing of its entries
            // happens in ArenaM.SetRecord.
            ArenaM.SetRecord(source["list"]);
        }
    }
}
