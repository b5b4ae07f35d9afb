/*
 * Answers status queries for an owner from two int arrays: "status", which is checked by name or
 * index, and "combat_status", which can also be added to and cleared. Names become indices through
 * StatusM.GetStatusIndex, and indices become aliases through StatusM.GetStatusAlias.
 * AddCombatStatus skips an index that is already present, so an index added through it appears at
 * most once.
 */
using System;
using Logic.LPC;

namespace Logic
{

    /// <summary>
    /// 状态
    /// </summary>
    public class Status
    {
        // The status_oper of a combat status action: 1 adds the status, another value clears it
        // (StatusAction, CombatStatusM).
        public enum eOPER
        {
            REMOVE = 0,
            ADD = 1,
        }

        // Dimension bits of the status table's "dimension" column (the value is a placeholder:
        // the table is not in the repository).
        public enum eDIMENSION
        {
            COMBAT = 4,
        }

        Property owner;

        public Status(Property owner)
        {
            this.owner = owner;
        }

        public LPCValue GetAllStatus()
        {
            LPCValue lpcStatus = owner.Query("status");
            // A missing or non-array value yields a new empty array, and adding to that array
            // changes nothing that is stored.
            if (lpcStatus != null && lpcStatus.IsArray == true)
                return lpcStatus;
            else
                return LPCValueFactory.CreateArray();
        }

        /// <summary>
        /// 取得所有状态的别名
        /// </summary>
        /// <returns></returns>
        public LPCValue GetAllStatusAlias()
        {
            LPCValue lpcAlias = LPCValueFactory.CreateArray();
            LPCValue lpcStatus = GetAllStatus();

            foreach (LPCValue v in lpcStatus.AsArray.Values)
            {
                lpcAlias.AsArray.Add(LPCValueFactory.Create(StatusM.GetStatusAlias(v.AsInt)));
            }

            return lpcAlias;
        }

        public bool CheckStatus(string status)
        {
            // "COMBAT" is also reported while CROSS_LOOK_ON is set, so one check covers both.
            if( status == "COMBAT")
            {
                return  CheckStatus(StatusM.GetStatusIndex(status) )||  CheckStatus(StatusM.GetStatusIndex("CROSS_LOOK_ON") );  
            }
            return CheckStatus(StatusM.GetStatusIndex(status));
        }

        public bool CheckStatus(int status)
        {
            LPCValue lpcStatus = GetAllStatus();
            // Membership is tested by IndexOf against a newly created value for the index.
            if (lpcStatus.AsArray.IndexOf(LPCValueFactory.Create(status)) == -1)
                return false;
            else
                return true;
        }

        public bool CheckCombatStatus(string status)
        {
            int stateValue = StatusM.GetStatusIndex(status);
            return CheckCombatStatus(stateValue);
        }

        public bool CheckCombatStatus(int status)
        {
            LPCValue lpcStatus = GetAllCombatStatus();
            if (lpcStatus.AsArray.IndexOf(LPCValueFactory.Create(status)) == -1)
                return false;
            else
                return true;
        }

        public LPCValue GetAllCombatStatus()
        {
            LPCValue lpcStatus = owner.Query("combat_status");
            // Unlike GetAllStatus, this returns a present value without an IsArray check. Only a
            // missing value becomes a new empty array.
            return lpcStatus == null ? LPCValueFactory.CreateArray() : lpcStatus;
        }

        public void AddCombatStatus(int status)
        {
            if (CheckCombatStatus(status))
                return;

            LPCValue lpcStatus = GetAllCombatStatus();
            lpcStatus.AsArray.Add(LPCValueFactory.Create(status));
            owner.Set("combat_status", lpcStatus);
        }

        public void ClearCombatStatus(int status)
        {
            if (CheckCombatStatus(status) == false)
                return;

            LPCValue lpcStatus = GetAllCombatStatus();
            // Removes only the first match. For [3, 5, 3] and status 3, the result is [5, 3].
            for (int i = 0; i < lpcStatus.AsArray.Count; i++)
            {
                if (lpcStatus.AsArray[i].AsInt == status)
                {
                    lpcStatus.AsArray.RemoveAt(i);
                    break;
                }
            }
            owner.Set("combat_status", lpcStatus);
        }

        public void ClearCombatStatus()
        {
            // Stores a new empty array rather than emptying the current one.
            owner.Set("combat_status", LPCValueFactory.CreateArray());
        }
    }
}
