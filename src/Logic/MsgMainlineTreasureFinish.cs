/*
 * Merges the chapter names from msg_mainline_treasure_finish into
 * InstanceM.finishedTreatureChapterNames and passes only the newly added ones to
 * HintM.CheckMainlineTreasure.
 */
using System;
using System.Collections.Generic;

using Logic.LPC;

namespace Logic
{
    public class MsgMainlineTreasureFinish : MsgHandler
    {
        public string GetName()
        {
            return "msg_mainline_treasure_finish";
        }

        public void Go(LPCValue para)
        {
            // A missing or non-array chapters entry returns before HintM is called.
            if (!para.AsMapping.ContainsKey("chapters") || !para.AsMapping["chapters"].IsArray)
            {
                return;
            }

            List<string> newChapterNames = new List<string>();

            LPCArray chapterNames = para.AsMapping["chapters"].AsArray;
            int length = chapterNames != null ? chapterNames.Count : 0;
            for (int i = 0; i < length; ++i)
            {
                // Duplicates are skipped: with stored {a} and incoming [a, b], only b is added and
                // reported.
                if (!InstanceM.finishedTreatureChapterNames.Contains(chapterNames[i].AsString))
                {
                    InstanceM.finishedTreatureChapterNames.Add(chapterNames[i].AsString);
                    newChapterNames.Add(chapterNames[i].AsString);
                }
            }

            HintM.CheckMainlineTreasure(newChapterNames);
        }
    }
}
