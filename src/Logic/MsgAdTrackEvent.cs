/*
 * Answers to msg_ad_track_event by passing the payload's event and value strings to
 * ADSupport.TrackEvent.
 */
using Logic;
using Logic.LPC;

namespace Logic
{
	public class MsgAdTrackEvent : MsgHandler
	{
		public string GetName()
		{
			return "msg_ad_track_event";
		}
		
		public void Go(LPCValue para)
		{
			LPCMapping p = para.AsMapping;
			ADSupport.TrackEvent(p["event"].AsString, p["value"].AsString, string.Empty);
		}
	}
}
