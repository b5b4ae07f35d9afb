/*
 * Routes timed-activity notices by task_name into ActivityM, TournamentM, ActivitySceneM,
 * WorldBossManager and WorldCupM, storing start and end times and any extra_info. For valentine
 * and the four common_instance festivals it may also call NotifyFestivalMessage, which is public
 * and is also called from the activity status handler. That method shows the festival message only
 * once the player is in game and in the city, and InstanceM.isFitFestivalActivity holds. Otherwise
 * it subscribes to the login or scene-loaded event and retries from there. The handlers it
 * subscribes are removed again once the message has been shown.
 */
namespace Logic
{
    using Logic.LPC;

    public class MsgNotifyActivityTime : MsgHandler
    {
        public string GetName()
        {
            return "msg_notify_activity_time";
        }

        public void Go(LPCValue para)
        {
            // Each task_name test is a separate if on an exact string, so a payload matches at
            // most one block; unknown names change nothing.
            if (para.AsMapping["task_name"].AsString == "wanted")
            {
                ActivityM.wantedFinishTime = para.AsMapping["end_time"].AsInt;
            }
            // Valentine keeps its whole payload and marks itself with IsValentine instead of
            // setting curFestivalType.
            if (para.AsMapping["task_name"].AsString == "valentine")
            {
                ActivityM.valentineData = para;
                // The notice is queued only when the stored end time is later than
                // Communicate.ServerTime, no ActivityUI is open and the status is not negative.
                if (ActivityM.GetValentineEndTime() > Communicate.ServerTime && ActivityUI.singleton == null
                    && ActivityM.GetValentineStatus() >= 0)
                {
                    ActivityM.IsValentine = true;
                    NotifyFestivalMessage();
                }
            }
            // The four common_instance festivals share one pattern: the type and end time are
            // stored first, whether or not isFestivalActivity then allows a notice.
            if (para.AsMapping["task_name"].AsString == "national_day@common_instance")
            {
                ActivityM.curFestivalType = ActivityM.FestivalType.NationalDay;
                ActivityM.festivalActivityEndTime = para.AsMapping["end_time"].AsInt;
                if (InstanceM.isFestivalActivity())
                {
                    NotifyFestivalMessage();
                }
            }
            if (para.AsMapping["task_name"].AsString == "christmas@common_instance")
            {
                ActivityM.curFestivalType = ActivityM.FestivalType.ChristmasDay;
                ActivityM.festivalActivityEndTime = para.AsMapping["end_time"].AsInt;
                if (InstanceM.isFestivalActivity())
                {
                    NotifyFestivalMessage();
                }
            }
            if (para.AsMapping["task_name"].AsString == "spring@common_instance")
            {
                ActivityM.curFestivalType = ActivityM.FestivalType.SpringDay;
                ActivityM.festivalActivityEndTime = para.AsMapping["end_time"].AsInt;
                if (InstanceM.isFestivalActivity())
                {
                    NotifyFestivalMessage();
                }
            }
            if (para.AsMapping["task_name"].AsString == "anniversary@common_instance")
            {
                ActivityM.curFestivalType = ActivityM.FestivalType.Anniversary;
                ActivityM.festivalActivityEndTime = para.AsMapping["end_time"].AsInt;
                if (InstanceM.isFestivalActivity())
                {
                    NotifyFestivalMessage();
                }
            }
            // Blocks from here on only store data; none of them calls NotifyFestivalMessage.
            if (para.AsMapping["task_name"].AsString == "charge_profit")
            {
                ActivityM.rechargeReward = para.AsMapping["extra_info"];
                ActivityM.rechargeRewardStartTime = para.AsMapping["start_time"].AsInt;
                ActivityM.rechargeRewardEndTime = para.AsMapping["end_time"].AsInt;
            }
            if (para.AsMapping["task_name"].AsString == "crystal_gift")
            {
                ActivityM.CrystalGiftStartTime = para.AsMapping["start_time"].AsInt;
                ActivityM.CrystalGiftFinishTime = para.AsMapping["end_time"].AsInt;
            }
            if (para.AsMapping["task_name"].AsString == "cost_rebate")
            {
                ActivityM.rebateData = para.AsMapping["extra_info"];
                ActivityM.RebateActivityStartTime = para.AsMapping["start_time"].AsInt;
                ActivityM.RebateActivityEndTime = para.AsMapping["end_time"].AsInt;
            }
            if (para.AsMapping["task_name"].AsString == "human_invade")
            {
                ActivityM.humanInvadeData = para.AsMapping["extra_info"];
                ActivityM.humanInvadeStartTime = para.AsMapping["start_time"].AsInt;
                ActivityM.humanInvadeEndTime = para.AsMapping["end_time"].AsInt;
            }
            if (para.AsMapping["task_name"].AsString == "vip_feedback")
            {
                ActivityM.vipFeedbackFinishTime = para.AsMapping["end_time"].AsInt;
            }
            if (para.AsMapping["task_name"].AsString == "tournament")
            {
                TournamentM.tournamentData = para.AsMapping["extra_info"];
                TournamentM.tournamentStartTime = para.AsMapping["start_time"].AsInt;
                TournamentM.tournamentEndTime = para.AsMapping["end_time"].AsInt;
            }
            // Weekend stores the whole payload rather than extra_info and switches ActivitySceneM
            // to the weekend type.
            if (para.AsMapping["task_name"].AsString == "weekend")
            {
                ActivitySceneM.weekendData = para;
                ActivitySceneM.curASType = ActivitySceneM.ASType.Weekend;
            }
            if (para.AsMapping["task_name"].AsString == "world_boss")
            {
                WorldBossManager.startTime = para.AsMapping["start_time"].AsInt;
                WorldBossManager.endTime = para.AsMapping["end_time"].AsInt;
            }
            if (para.AsMapping["task_name"].AsString == "world_cup")
            {
                WorldCupM.startTime = para.AsMapping["start_time"].AsInt;
                WorldCupM.endTime = para.AsMapping["end_time"].AsInt;
            }
        }

        public static void NotifyFestivalMessage()
        {
            // Not in game yet: wait for login, after which LoginOk chains to the next scene load.
            if (!ME.isInGame)
            {
                // Removing before adding keeps at most one LoginOk subscription even when several
                // festivals notify.
                ME.eventLoginOK -= new ME.LoginOKHook(LoginOk);
                ME.eventLoginOK += new ME.LoginOKHook(LoginOk);
            }
            else if (!RoomM.IsInCity() || !InstanceM.isFitFestivalActivity())
            {
                SceneM.eventLoaded -= new SceneHook(SeceneOk);
                SceneM.eventLoaded += new SceneHook(SeceneOk);
            }
            else
            {
                string msg = string.Empty;
                // Cases are checked in order, so IsValentine only decides the text when
                // curFestivalType is neither NationalDay nor ChristmasDay.
                if (ActivityM.curFestivalType == ActivityM.FestivalType.NationalDay)
                {
                    msg = L.MsgNotifyActivityTime_1;
                }
                else if (ActivityM.curFestivalType == ActivityM.FestivalType.ChristmasDay)
                {
                    msg = L.MsgNotifyActivityTime_2;
                }
                else if (ActivityM.IsValentine == true)
                {
                    // The flag is cleared once used, so later calls choose their text from
                    // curFestivalType again.
                    ActivityM.IsValentine = false;
                    msg = L.MsgNotifyActivityTime_4;
                }
                else if (ActivityM.curFestivalType == ActivityM.FestivalType.SpringDay)
                {
                    msg = L.MsgNotifyActivityTime_3;
                }
                else if (ActivityM.curFestivalType == ActivityM.FestivalType.Anniversary)
                {
                    msg = L.MsgNotifyActivityTime_8;
                }
                else if(ActivityM.curFestivalType == ActivityM.FestivalType.MidAutumnDay)
                {
                    msg = L.MsgNotifyActivityTime_5;
                }

                MessageM.ShowMessage(msg);
                // Both waits end once a message is shown, so later logins or scene loads do not
                // repeat it.
                ME.eventLoginOK -= new ME.LoginOKHook(LoginOk);
                SceneM.eventLoaded -= new SceneHook(SeceneOk);
            }
        }

        /// <summary>
        /// Runs on login and only hooks the scene-loaded event; it stays on eventLoginOK until
        /// NotifyFestivalMessage reaches its show branch.
        /// </summary>
        private static void LoginOk()
        {
            SceneM.eventLoaded += new SceneHook(SeceneOk);
        }

        /// <summary>
        /// The scene name is ignored; each scene load simply re-runs the checks in
        /// NotifyFestivalMessage.
        /// </summary>
        private static void SeceneOk(string secene)
        {
            NotifyFestivalMessage();
        }
    }
}
