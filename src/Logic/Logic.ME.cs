/*
 * Holds the local player's session as static state: the current user, a shared client-side dbase,
 * the server id, the privilege and an in-game flag. It also raises events for login, game start
 * and room entry. StartGame destroys every object in Rid.objects and clears dbase before notifying
 * listeners. LoginNotifyOK then marks the player in game and hooks coin changes, and EnteredRoom
 * places the user in a room. StopGame undoes the in-game flag, the coin hook and the carried
 * items, and the static constructor clears objects on disconnect.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Logic;
using Logic.LPC;

namespace Logic
{
    public class ME
    {
        public delegate void EnterRoomHook(LPCValue roomInfo, string pos, int direction);
        public static event EnterRoomHook eventEnterRoom;
        
        public delegate void LoginOKHook();
        public static event LoginOKHook eventLoginOK;

        public static event LoginOKHook eventStartGame;

        private static bool _isInGame = false;
        public static bool isInGame
        {
            // Reads as in game only while the flag is set and a user exists, so a null user always
            // yields false.
            get { return _isInGame && user != null; }
            set { _isInGame = value; }
        }

        private static int _serverID = 0;
        public static int serverID
        {
            get { return _serverID; }
            set { _serverID = value; }
        }
        private static int _privilege = 0;
        public static int privilege
        {
            get { return _privilege; }
            set { _privilege = value; }
        }

        public static Dbase dbase = new Dbase();
        public static User user = null;

        /// <summary>
        /// Runs once before ME is first used. The disconnect handler copies Rid.objects.Values into
        /// a list before destroying, so Destroy can change the collection during the loop.
        /// </summary>
        static ME()
        {
            // 断线时清除所有对象
            MsgM.eventDisconnect += () =>
            {
                foreach (var ob in new List<Property>(Rid.objects.Values))
                {
                    if (ob != null) ob.Destroy();
                }
                isInGame = false;
                RankM.hasRankData = false;
            };
        }

        public static string GetRid()
        {
            if (user == null) return null;
            return user.GetRid();
        }

        /// <summary>
        /// Needs user to be set first; with a null user it logs an error and returns without firing
        /// eventEnterRoom. AroundM gets the new room before listeners run, so handlers see the
        /// updated surroundings.
        /// </summary>
        public static void EnteredRoom(string pos, int direction, LPCValue roomInfo)
        {
            if (user == null)
            {
                Debug.LogError("通讯文件版本不匹配，登录失败。");
                return;
            }
            // 设置初始位置
            user.move.SetPos(pos);
            user.dbase.Set("direction", direction);

            AroundM.NewRoom(roomInfo.AsMapping);

            if (eventEnterRoom != null) eventEnterRoom(roomInfo, pos, direction);
        }

        public static void LoginNotifyOK()
        {
            App.log.Print("用户({0})进入了游戏", ME.user.GetName());
            ADSupport.TrackEvent("loginSucc", "userid="+Communicate.AccountInfo.Query("account", string.Empty), string.Empty);

            isInGame = true;
            Operation.CmdQueryCyCoin.Go();
            // Each change to the user's coin field now calls CoinChanged; StopGame removes this
            // trigger under the same "coin" name.
            user.dbase.RegisterTriggerField("coin", new string[] { "coin" }, new Task(CoinChanged));

            if (eventLoginOK != null)
            {
                // A throwing handler is logged rather than propagated, so LoginNotifyOK still
                // completes.
                try { eventLoginOK(); }
                catch (System.Exception err) { Debug.LogError(err); }
            }
        }

        /// <summary>
        /// Converts the float coin value to an int in tenths: 2.5 gives 25, which is sent for
        /// exchange. A value of 0.05 truncates to 0 and sends nothing, and so does any negative
        /// value.
        /// </summary>
        private static void CoinChanged(object para, params object[] list) {
            int changedValue = (int)(user.Query<float>("coin")*10);
            if (changedValue > 0) {
                Operation.CmdExchangeCoin.Go(changedValue);
            }
        }
        
        /// <summary>
        /// Needs a non-null user. Carried items are copied into a list first because Destroy may
        /// remove them from the baggage.
        /// </summary>
        public static void StopGame()
        {
            isInGame = false;
            user.dbase.RemoveTriggerField("coin");

            foreach (var ob in new List<Property>(user.baggage.GetCarry().Values)) {
                ob.Destroy();
            }
        }

        public static void StartGame()
        {
            App.log.Trace("ME.cs", "你开始进行游戏");
            foreach (var ob in new List<Property>(Rid.objects.Values))
                ob.Destroy();

            // 清除原来用户的属性
            dbase.Clear();

            if (eventStartGame != null) eventStartGame();
        }

        /// <summary>
        /// An rno of -1 deletes the whole instance_combat entry, so GetModelPos then returns false.
        /// </summary>
        public static void SetModelPos(int rno, Vector3 pos, Vector3 rotate)
        {
            if (rno == -1) { dbase.Delete("instance_combat"); return; }
            dbase.Set("instance_combat/rno", rno);
            dbase.Set("instance_combat/posx", pos.x);
            dbase.Set("instance_combat/posy", pos.y);
            dbase.Set("instance_combat/posz", pos.z);
            dbase.Set("instance_combat/rotatex", rotate.x);
            dbase.Set("instance_combat/rotatey", rotate.y);
            dbase.Set("instance_combat/rotatez", rotate.z);
        }

        /// <summary>
        /// Returns false and leaves the ref arguments untouched when no instance_combat mapping is
        /// stored. Otherwise it reads back the seven keys that SetModelPos writes.
        /// </summary>
        public static bool GetModelPos(ref int rno, ref Vector3 pos, ref Vector3 rotate)
        {
            LPCValue v = dbase.Query("instance_combat");
            if (v == null || !v.IsMapping) return false;
            rno = v.AsMapping["rno"].AsInt;
            pos.x = v.AsMapping["posx"].AsFloat;
            pos.y = v.AsMapping["posy"].AsFloat;
            pos.z = v.AsMapping["posz"].AsFloat;
            rotate.x = v.AsMapping["rotatex"].AsFloat;
            rotate.y = v.AsMapping["rotatey"].AsFloat;
            rotate.z = v.AsMapping["rotatez"].AsFloat;
            return true;
        }

        /// <summary>
        /// False when there is no user; otherwise full means ContainerM finds no free position for
        /// one item.
        /// </summary>
        public static bool IsBaggageFull {
            get{
                if (ME.user != null && string.IsNullOrEmpty(ContainerM.GetFreePos(user, 1))) {
                    return true;
                }
                return false;
            }
        }
    }
}
