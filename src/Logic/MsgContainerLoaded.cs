//----------------------------------------------------------
// Description: 容器载入完成
//-----------------------------------------------------------
using Logic;
using Logic.LPC;

namespace Logic
{
	//容器载入完成
	public class MsgContainerLoaded : MsgHandler
	{	//消息类标识名
        public MsgContainerLoaded() { }

        //输出该消息类的标识名
        public string GetName() { return "msg_container_loaded"; }

        public void Go(LPCValue para)
        {
			var mapPara = para.AsMapping;
			// The top-level lazy_load flag is copied into dbase, so ContainerLoaded receives it
			// inside the single dbase value.
			mapPara["dbase"].AsMapping["lazy_load"] = mapPara["lazy_load"];
			// type is converted to int and passed together with the updated dbase.
			ContainerM.ContainerLoaded(mapPara["type"].AsInt, mapPara["dbase"]);
		}
    }
}
