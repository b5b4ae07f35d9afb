/*
 * Keeps an entity's position, facing and room in its owner's dbase, and adds it to or removes it
 * from the surrounding area through AroundM. Appear and Disappear are paired through a hold_appear
 * counter: each Appear adds one, and each Disappear that AroundM allows subtracts one. The owner
 * is destroyed when the last hold is released. Destroy removes the area entry and detaches the
 * owner from its containing Container.
 */
using System;
using Logic.LPC;

namespace Logic
{
    /// <summary>
    /// 移动模块
    /// </summary>
    public class Move
    {
        /// <summary>
        /// Container that holds the owner. When it is set, Destroy unloads the owner from it.
        /// </summary>
        public Container father;

        private Property owner;

        public Move(Property property)
        {
            this.owner = property;
        }

        public void Destroy()
        {
            if (owner.dbase.Query("in_around") != null)
                AroundM.EntityDisappear(owner.GetRid());

            if (this.father != null)
                this.father.UnloadProperty(owner);
        }

        /// <summary>
        /// 得到当前位置
        /// </summary>
        /// <returns></returns>
        public string GetPos()
        {
            LPCValue pos = owner.dbase.Query("pos");
            if (pos == null || pos.IsString == false)
                return null;

            return pos.AsString;
        }

        public void SetPos(string pos)
        {
            owner.dbase.Set("pos", pos);
        }

        /// <summary>
        /// 得到所在的场景
        /// </summary>
        /// <returns>所在场景的ID</returns>
        public int GetRoom()
        {
            LPCValue lpcRoom = owner.dbase.Query("room");
            if (lpcRoom == null || !lpcRoom.IsString)
                return 0;

            string room = lpcRoom.AsString;

            // Takes the digits between '@' and '#'. For "r@12#3", startIndex 1 and endIndex 4 give
            // Substring(2, 2) = "12". A room that lacks either mark, or has non-numeric text
            // there, throws instead of returning 0.
            int startIndex = room.IndexOf("@");
            int endIndex = room.IndexOf("#");
            string sceneId = room.Substring(startIndex + 1, endIndex - startIndex - 1);
            return Convert.ToInt32(sceneId);
        }

        public void Appear(string pos, int direction)
        {
            Appear(pos, direction, null);
        }

        public void Appear(string pos, int direction, string room)
        {
            // The hold is taken even when pos is empty, so every Appear call needs a matching
            // Release.
            Hold();
            if (pos != string.Empty)
            {
                SetPos(pos);
                owner.dbase.Set("direction", direction);
                owner.dbase.Set("in_around", 1);
                owner.dbase.Set("room",room);
                AroundM.EntityAppear(owner.GetRid(), owner,room);
            }
        }

        public void Disappear()
        {
            // When AroundM does not allow the release, neither the area entry nor the hold count
            // changes.
            if (!AroundM.CheckRelease(owner.GetRid()))
                return;

            AroundM.EntityDisappear(owner.GetRid());
            Release();
        }

        public void Hold()
        {
            LPCValue hold_appear = owner.dbase.Query("hold_appear");
            if (hold_appear == null || hold_appear.IsInt == false)
                owner.dbase.Set("hold_appear", 1);
            else
                owner.dbase.Set("hold_appear", hold_appear.AsInt + 1);
        }

        public void Release()
        {
            LPCValue hold_appear = owner.dbase.Query("hold_appear");
            // A missing counter or a count of 1 means this is the last hold. For example, a count
            // of 2 becomes 1, and the next Release destroys the owner.
            if (hold_appear == null || hold_appear.IsInt == false || hold_appear.AsInt <= 1)
            {
                owner.Destroy();
                return;
            }

            owner.dbase.Set("hold_appear", hold_appear.AsInt - 1);
        }

        public void MovedTo(string dstPos, int dstDirection)
        {
            App.log.To("Move.cs", string.Format("{0}移动到{1}", owner.GetName(), dstPos));
            SetPos(dstPos);
            ShiftDirection(dstDirection);
        }

        public void ShiftDirection(int dstDirection)
        {
            owner.dbase.Set("direction", dstDirection);
        }
    }
}
