/*
 * Drives player-specific behaviour from one number: the state field of the player's newbie task,
 * which the Step property reads fresh from TaskM on every access. Step decides InNewbie, the fixed
 * ids returned by GetMyPos and GetFollowPos, the offsets from GetMyPosOffset, and whether
 * operation records are sent through Operation. Init has to run before login so its handler can
 * move players whose step is between 410 and 440 to state 2000. The remaining methods pick
 * dialogue text, sound ids and item class ids from the user's style value (1 to 5) and answer
 * simple checks on the bag, attributes and lineage levels.
 */
using UnityEngine;
using System;
using Logic;
using Logic.LPC;

public static class NewBie {
    // The last tutorial state: the one the login hook below moves a player to.
    public static class STEP {
        /// <summary>
        /// This equals the literal 2000 used by Init and InNewbie, which do not read this constant,
        /// so changing only this value changes neither of them.
        /// </summary>
        public const int END = 2000;
    }
    static ME.LoginOKHook arg;
    /// <summary>
    /// Subscribes an anonymous handler to ME.eventLoginOK. Each call adds one more handler, and any
    /// one handler sends the state change on every login that passes the check.
    /// </summary>
    public static void Init() {
        ME.eventLoginOK += delegate() {
            // The range is inclusive, so steps 410, 425 and 440 all trigger the change, while 400
            // and 441 do not. The step is read when the login event fires, not when Init runs.
            if (Step >= 410 && Step <= 440) {
                // Sends the server a request to set the newbie state to 2000. Step reads the task
                // record and is not changed here, so it only reflects 2000 after the task info is
                // updated.
                Operation.CmdNewbieChangeState.Go(2000);
            }
        };
    }
    /// <summary>
    /// Reads the task info stored under "newbie@" plus the player's rid and returns its "state"
    /// field as an int. The value is never cached, so two reads in a row can differ if the task
    /// data changes between them.
    /// </summary>
    public static int Step {
        get {
            LPCValue stepui = TaskM.GetTaskInfo("newbie@" + ME.GetRid());
            // A missing task, or a task with no state field, gives 999999. That is above 2000, so
            // InNewbie is false for it and GetMyPos falls through to its default id.
            if (stepui == null) return 999999;
            if (stepui.AsMapping["state"] == null) return 999999;
            return stepui.AsMapping["state"].AsInt;
        }
    }
    public static bool InNewbie {
        get {
            // The bound is inclusive: a step of 2000 still counts as in progress, 2001 does not,
            // and the missing-task value 999999 does not.
            return Step <= 2000;
        }
    }
    /// <summary>
    /// Plays the model's "stand" animation if the AnimationPlay component on the model's GameObject
    /// has a clip by that name; otherwise nothing is played. It needs a model row for m.modelID and
    /// an AnimationPlay component on the object, because neither lookup is checked for null here.
    /// </summary>
    public static void Idle(CharModel m) {
        IRow row = ModelM.GetModelInfo(m.modelID);
        string stand = row.Query<string>("stand");
        GameObject modelObject = m.gameObject;
        AnimationPlay play = modelObject.GetComponent<AnimationPlay>();
        // The Exist check keeps Play from running with a name the component does not hold, so a
        // model whose row lists a missing clip is simply left as it is.
        if (play.Exist(stand)) {
            play.Play(stand, 0.1f, 1);
        }
    }
    /// <summary>
    /// Maps the current step to a fixed id. Step is read once at the start, so all the comparisons
    /// below use the same value. Only the first two checks are ranges; every check after them needs
    /// an exact match.
    /// </summary>
    public static int GetMyPos() {
        int step = Step;
        // Every step below 30, including negative values, returns the first id. Steps 30 to 49
        // return the second.
        if (step < 30) {
            return 710003;
        }
        if (step < 50) {
            return 710006;
        }
        // From here on, steps in the gaps are not matched. For example, 51, 55 or 75 skip every
        // branch and reach the final return.
        if (step == 50) {
            return 710009;
        }
        if (step == 60) {
            return 710010;
        }
        if (step == 70) {
            return 710010;
        }
        // Step 71 is the only value here that is not a multiple of ten or 151, and it gets an id
        // of its own.
        if (step == 71) {
            return 710023;
        }
        if (step == 80) {
            return 710011;
        }
        if (step == 90) {
            return 710011;
        }
        if (step == 100) {
            return 710011;
        }
        if (step == 110) {
            return 710011;
        }
        if (step == 120) {
            return 710015;
        }
        if (step == 130) {
            return 710016;
        }
        if (step == 140) {
            return 710016;
        }
        if (step == 150) {
            return 710017;
        }
        if (step == 151) {
            return 710017;
        }
        if (step == 160) {
            return 710018;
        }
        if (step == 170) {
            return 710018;
        }
        if (step == 180) {
            return 710019;
        }
        if (step == 190) {
            return 710018;
        }
        // Steps from 200 onward return ids in the 720xxx series. Everything earlier returns 710xxx
        // ids.
        if (step == 200) {
            return 720001;
        }
        if (step == 210) {
            return 720001;
        }
        
        if (step == 220) {
            return 720002;
        }

        if (step == 230) {
            return 720003;
        }
        if (step == 240) {
            return 720003;
        }


        if (step == 250) {
            return 720005;
        }

        if (step == 260) {
            return 720006;
        }

        if (step == 270) {
            return 720006;
        }
        if (step == 280) {
            return 720008;
        }
        if (step == 290) {
            return 720009;
        }

        if (step == 300) {
            return 720010;
        }
        if (step == 310) {
            return 720010;
        }
        if (step == 320) {
            return 720012;
        }
        if (step == 330) {
            return 720013;
        }
        if (step == 340) {
            return 720014;
        }
        if (step == 350) {
            return 720014;
        }
        if (step == 360) {
            return 720014;
        }
        if (step == 370) {
            return 720014;
        }

        // This is the default for any step that matches no branch, such as 380, 2000 or the 999999
        // given for a missing task. It is the same id as step 180.
        return 710019;
    }
    /// <summary>
    /// Returns a small extra offset for steps 190 and 210 only, and Vector3.zero for every other
    /// step. Step is read again for each comparison, so each check queries the task info
    /// separately.
    /// </summary>
    public static Vector3 GetMyPosOffset() {
        if (Step == 190) {
            return new Vector3(-0.35f, 0.22f, 0);
        }
        if (Step == 210) {
            return new Vector3(0.3f, 0.1f, 0);
        }
        return Vector3.zero;
    }
    /// <summary>
    /// Derives a second id from GetMyPos. By default it is one less than that id: step 130 gives
    /// 710016, so this returns 710015, and step 220 gives 720002, so this returns 720001. The
    /// branches below override that rule for particular ids and steps.
    /// </summary>
    public static int GetFollowPos() {
        int mypos = GetMyPos();
        // The two id checks run before the step checks. 710009 (step 50) maps back to 710006 and
        // 710015 (step 120) maps to 710011, instead of 710008 and 710014.
        if (mypos == 710009) {
            return 710006;
        }
        if (mypos == 710015) {
            return 710011;
        }
        // At step 190 GetMyPos gives 710018, so the default would be 710017. This branch returns
        // 710019 instead, which is the id above it.
        if (Step == 190) {
            return 710019;
        }
        // At step 210 both methods return the same id, 720001, and no offset is subtracted.
        if (Step == 210) {
            return mypos;
        }
        // The default is also used for unmatched steps: the fallback 710019 becomes 710018.
        return mypos - 1;
    }
    /// <summary>
    /// Returns false as soon as any item on the carried POS_ITEM_GROUP page has the class id chosen
    /// for the user's style, and true if none of them does. EquipName uses the same style-to-id
    /// table, so a change to one switch has to be made in the other as well.
    /// </summary>
    public static bool HadEquip() {
        int id = 0;
        // Styles 1 to 5 each map to their own class id. Any other style leaves id at 0, so the
        // loop then looks for items whose class id is 0.
        switch (ME.user.Query<int>("style")) {
            case 1:
                id = 44000;
                break;
            case 3:
                id = 44002;
                break;
            case 4:
                id = 44008;
                break;
            case 2:
                id = 44004;
                break;
            case 5:
                id = 44006;
                break;
        }
        // The loop returns on the first match, so it stops at the first item found. An empty page
        // skips the loop and returns true.
        foreach (Property p in ME.user.baggage.GetPageCarry(ContainerConfig.POS_ITEM_GROUP).Values) {
            if (p.GetClassID() == id) {
                return false;
            }
        }
        return true;
    }
    /// <summary>
    /// Compares item names, not class ids, against three localized strings. It returns false if any
    /// carried item in POS_ITEM_GROUP has one of those names and true otherwise, so the result
    /// depends on the current localization of L.
    /// </summary>
    public static bool HadEquip3() {
        foreach (Property p in ME.user.baggage.GetPageCarry(ContainerConfig.POS_ITEM_GROUP).Values) {
            if (p.GetName() == L.NewBie_1 ||
                p.GetName() == L.NewBie_2 ||
                p.GetName() == L.NewBie_3) {
                return false;
            }
        }
        return true;
    }
    /// <summary>
    /// True while the lineage_point attribute is below 300. Exactly 300 already counts as not low.
    /// </summary>
    public static bool LowLineage() {
        return ME.user.QueryAttrib("lineage_point") < 300;
    }
    /// <summary>
    /// True while the faith attribute is below 500. HadFaith below uses the same attribute with a
    /// bound of 1000, so a faith value of 700 makes this false but HadFaith true.
    /// </summary>
    public static bool LowFaith() {
        return ME.user.QueryAttrib("faith") < 500;
    }
    /// <summary>
    /// Returns the basic "name" property of the class id for the user's style, using the same
    /// mapping as HadEquip. For a style outside 1 to 5 it queries id 0.
    /// </summary>
    public static string EquipName() {
        int id = 0;
        switch (ME.user.Query<int>("style")) {
            case 1:
                id = 44000;
                break;
            case 3:
                id = 44002;
                break;
            case 4:
                id = 44008;
                break;
            case 2:
                id = 44004;
                break;
            case 5:
                id = 44006;
                break;
        }
        return PropertyM.BasicQuery(id, "name").AsString;
    }
    /// <summary>
    /// True if at least one lineage key has a level above 2, meaning level 3 or higher. It returns
    /// false if the player has no lineage data at all or if every level is 2 or below.
    /// </summary>
    public static bool HadLineageUp() {
        var lineage =
        LineageM.GetLineage(ME.GetRid());
        if (lineage == null) {
            return false;
        }
        // Each mapping key is read as an int and passed back to LineageM together with the rid.
        // The loop stops at the first key whose level passes the test.
        foreach (int key in lineage.AsMapping.Keys) {
            if (LineageM.GetLineageLevel(ME.GetRid(), key)
                > 2) {
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// True while faith is below 1000. It reads the same attribute as LowFaith but with a higher
    /// bound.
    /// </summary>
    public static bool HadFaith() {
        return ME.user.QueryAttrib("faith") < 1000;
    }
    /// <summary>
    /// Returns a line of text and a sound id that depend on style. Each style from 1 to 5 has its
    /// own pair. Styles 3, 4 and 2 insert a bracketed tag string into the text's {0} placeholder,
    /// while styles 1 and 5 return the localized string unchanged.
    /// </summary>
    public static string SoliderTalk1(out int soundId) {
        switch (ME.user.Query<int>("style")) {
            case 1:
                soundId = 9;
                return L.NewBie_4;
            case 3:
                soundId = 10;
                return string.Format(L.NewBie_5, "[e4751b]");
            case 4:
                soundId = 11;
                return string.Format(L.NewBie_6, "[8e8e8e]");
            case 2:
                soundId = 12;
                return string.Format(L.NewBie_7, "[8e8e8e]");
            case 5:
                soundId = 13;
                return L.NewBie_8;
        }
        // The language requires soundId to be set on every path. Any other style gets sound 0 and
        // an empty string, so callers can test for that instead of catching an error.
        soundId = 0;
        return string.Empty;
    }
    /// <summary>
    /// Same pattern as SoliderTalk1, with its own strings and sounds 15 to 19. Styles 3, 4 and 2
    /// get the same tag arguments as in SoliderTalk1.
    /// </summary>
    public static string SoliderTalk2(out int soundId) {
        switch (ME.user.Query<int>("style")) {
            case 1:
                soundId = 15;
                return L.NewBie_9;
            case 3:
                soundId = 16;
                return string.Format(L.NewBie_10, "[e4751b]");
            case 4:
                soundId = 17;
                return string.Format(L.NewBie_11, "[8e8e8e]");
            case 2:
                soundId = 18;
                return string.Format(L.NewBie_12, "[8e8e8e]");
            case 5:
                soundId = 19;
                return L.NewBie_13;
        }
        soundId = 0;
        return string.Empty;
    }
    /// <summary>
    /// Returns a style-specific line and sounds 29 to 33. Unlike the soldier talks, style 1 is also
    /// formatted with a tag here, so its localized text must contain a {0} placeholder or the tag
    /// is dropped.
    /// </summary>
    public static string CureTalk1(out int soundId) {
        switch (ME.user.Query<int>("style")) {
            case 1:
                soundId = 29;
                return string.Format(L.NewBie_14, "[8e8e8e]");
            case 3:
                soundId = 30;
                return string.Format(L.NewBie_15, "[e4751b]");
            case 4:
                soundId = 31;
                return string.Format(L.NewBie_16, "[8e8e8e]");
            case 2:
                soundId = 32;
                return string.Format(L.NewBie_17, "[8e8e8e]");
            case 5:
                soundId = 33;
                return L.NewBie_18;
        }
        soundId = 0;
        return string.Empty;
    }
    /// <summary>
    /// Sounds 35 to 39. Styles 1 and 4 are formatted with an empty argument array, so their
    /// templates may contain no {n} placeholder and any literal brace must be doubled, or
    /// string.Format throws a FormatException.
    /// </summary>
    public static string CureTalk2(out int soundId) {
        switch (ME.user.Query<int>("style")) {
            case 1:
                soundId = 35;
                return string.Format(L.NewBie_19, new object[0]);
            case 3:
                soundId = 36;
                return string.Format(L.NewBie_20, "[e4751b]");
            case 4:
                soundId = 37;
                return string.Format(L.NewBie_21, new object[0]);
            case 2:
                soundId = 38;
                return string.Format(L.NewBie_22, "[8e8e8e]");
            case 5:
                soundId = 39;
                // Style 5 returns the localized string exactly as it is, so braces in its text
                // need no escaping.
                return L.NewBie_23;
        }
        soundId = 0;
        return string.Empty;
    }
    /// <summary>
    /// Returns text only, with no sound id. The style layout is the same as CureTalk2: 1 and 4 take
    /// no arguments, 3 and 2 get their tag strings, and 5 is returned unformatted.
    /// </summary>
    public static string ReputationTalk1() {
        switch (ME.user.Query<int>("style")) {
            case 1:
                return string.Format(L.NewBie_24, new object[0]);
            case 3:
                return string.Format(L.NewBie_25, "[e4751b]");
            case 4:
                return string.Format(L.NewBie_26, new object[0]);
            case 2:
                return string.Format(L.NewBie_27, "[8e8e8e]");
            case 5:
                return L.NewBie_28;
        }
        return string.Empty;
    }
    /// <summary>
    /// Same layout as ReputationTalk1 but with the next five localized strings. An unknown style
    /// returns string.Empty.
    /// </summary>
    public static string ReputationTalk2() {
        switch (ME.user.Query<int>("style")) {
            case 1:
                return string.Format(L.NewBie_29, new object[0]);
            case 3:
                return string.Format(L.NewBie_30, "[e4751b]");
            case 4:
                return string.Format(L.NewBie_31, new object[0]);
            case 2:
                return string.Format(L.NewBie_32, "[8e8e8e]");
            case 5:
                return L.NewBie_33;
        }
        return string.Empty;
    }
    /// <summary>
    /// Returns the style's line of text. Styles 1 and 4 must not contain placeholders, because they
    /// are formatted with no arguments.
    /// </summary>
    public static string SkillTalk() {
        switch (ME.user.Query<int>("style")) {
            case 1:
                return string.Format(L.NewBie_34, new object[0]);
            case 3:
                return string.Format(L.NewBie_35, "[e4751b]");
            case 4:
                return string.Format(L.NewBie_36, new object[0]);
            case 2:
                return string.Format(L.NewBie_37, "[8e8e8e]");
            case 5:
                return L.NewBie_38;
        }
        return string.Empty;
    }
    /// <summary>
    /// Same style layout as SkillTalk, with its own five strings.
    /// </summary>
    public static string LineageTalk() {
        switch (ME.user.Query<int>("style")) {
            case 1:
                return string.Format(L.NewBie_39, new object[0]);
            case 3:
                return string.Format(L.NewBie_40, "[e4751b]");
            case 4:
                return string.Format(L.NewBie_41, new object[0]);
            case 2:
                return string.Format(L.NewBie_42, "[8e8e8e]");
            case 5:
                return L.NewBie_43;
        }
        return string.Empty;
    }
    /// <summary>
    /// Unlike the other dialogue methods, all five styles here are formatted with the same tag
    /// string, so each of the five templates is expected to contain a {0}.
    /// </summary>
    public static string FirstLineage() {
        switch (ME.user.Query<int>("style")) {
            case 1:
                return string.Format(L.NewBie_44, "[e4751b]");
            case 3:
                return string.Format(L.NewBie_45, "[e4751b]");
            case 4:
                return string.Format(L.NewBie_46, "[e4751b]");
            case 2:
                return string.Format(L.NewBie_47, "[e4751b]");
            case 5:
                return string.Format(L.NewBie_48, "[e4751b]");
        }
        return string.Empty;
    }
    /// <summary>
    /// Here style 5 is also passed through string.Format with no arguments, so from this method
    /// onward its template must avoid bare braces just as styles 1 and 4 do.
    /// </summary>
    public static string SecondSceneTalk1() {
        switch (ME.user.Query<int>("style")) {
            case 1:
                return string.Format(L.NewBie_49, new object[0]);
            case 3:
                return string.Format(L.NewBie_50, "[e4751b]");
            case 4:
                return string.Format(L.NewBie_51, new object[0]);
            case 2:
                return string.Format(L.NewBie_52, "[8e8e8e]");
            case 5:
                return string.Format(L.NewBie_53, new object[0]);
        }
        return string.Empty;
    }
    /// <summary>
    /// Same layout as SecondSceneTalk1: 1, 4 and 5 are formatted without arguments, 3 and 2 get
    /// their tags, and an unknown style returns string.Empty.
    /// </summary>
    public static string SecondSceneTalk2() {
        switch (ME.user.Query<int>("style")) {
            case 1:
                return string.Format(L.NewBie_54, new object[0]);
            case 3:
                return string.Format(L.NewBie_55, "[e4751b]");
            case 4:
                return string.Format(L.NewBie_56, new object[0]);
            case 2:
                return string.Format(L.NewBie_57, "[8e8e8e]");
            case 5:
                return string.Format(L.NewBie_58, new object[0]);
        }
        return string.Empty;
    }
    /// <summary>
    /// Returns the style's line of text using the same argument pattern as the scene talks above.
    /// </summary>
    public static string MiracleTalk1() {
        switch (ME.user.Query<int>("style")) {
            case 1:
                return string.Format(L.NewBie_59, new object[0]);
            case 3:
                return string.Format(L.NewBie_60, "[e4751b]");
            case 4:
                return string.Format(L.NewBie_61, new object[0]);
            case 2:
                return string.Format(L.NewBie_62, "[8e8e8e]");
            case 5:
                return string.Format(L.NewBie_63, new object[0]);
        }
        return string.Empty;
    }
    /// <summary>
    /// Same pattern as MiracleTalk1 with the following five strings.
    /// </summary>
    public static string MiracleTalk2() {
        switch (ME.user.Query<int>("style")) {
            case 1:
                return string.Format(L.NewBie_64, new object[0]);
            case 3:
                return string.Format(L.NewBie_65, "[e4751b]");
            case 4:
                return string.Format(L.NewBie_66, new object[0]);
            case 2:
                return string.Format(L.NewBie_67, "[8e8e8e]");
            case 5:
                return string.Format(L.NewBie_68, new object[0]);
        }
        return string.Empty;
    }
    /// <summary>
    /// Returns the style's line of text. Only styles 3 and 2 receive a format argument.
    /// </summary>
    public static string BossTalk1() {
        switch (ME.user.Query<int>("style")) {
            case 1:
                return string.Format(L.NewBie_69, new object[0]);
            case 3:
                return string.Format(L.NewBie_70, "[e4751b]");
            case 4:
                return string.Format(L.NewBie_71, new object[0]);
            case 2:
                return string.Format(L.NewBie_72, "[8e8e8e]");
            case 5:
                return string.Format(L.NewBie_73, new object[0]);
        }
        return string.Empty;
    }
    /// <summary>
    /// Same pattern as BossTalk1. Any style value outside 1 to 5 yields an empty string, not an
    /// error.
    /// </summary>
    public static string BossTalk2() {
        switch (ME.user.Query<int>("style")) {
            case 1:
                return string.Format(L.NewBie_74, new object[0]);
            case 3:
                return string.Format(L.NewBie_75, "[e4751b]");
            case 4:
                return string.Format(L.NewBie_76, new object[0]);
            case 2:
                return string.Format(L.NewBie_77, "[8e8e8e]");
            case 5:
                return string.Format(L.NewBie_78, new object[0]);
        }
        return string.Empty;
    }
    /// <summary>
    /// First of the numbered city lines. It follows the same argument pattern as the scene and boss
    /// talks.
    /// </summary>
    public static string CityTalk1() {
        switch (ME.user.Query<int>("style")) {
            case 1:
                return string.Format(L.NewBie_79, new object[0]);
            case 3:
                return string.Format(L.NewBie_80, "[e4751b]");
            case 4:
                return string.Format(L.NewBie_81, new object[0]);
            case 2:
                return string.Format(L.NewBie_82, "[8e8e8e]");
            case 5:
                return string.Format(L.NewBie_83, new object[0]);
        }
        return string.Empty;
    }
    /// <summary>
    /// Same pattern as CityTalk1, with the next block of localized strings.
    /// </summary>
    public static string CityTalk2() {
        switch (ME.user.Query<int>("style")) {
            case 1:
                return string.Format(L.NewBie_84, new object[0]);
            case 3:
                return string.Format(L.NewBie_85, "[e4751b]");
            case 4:
                return string.Format(L.NewBie_86, new object[0]);
            case 2:
                return string.Format(L.NewBie_87, "[8e8e8e]");
            case 5:
                return string.Format(L.NewBie_88, new object[0]);
        }
        return string.Empty;
    }
    /// <summary>
    /// Same pattern. Together with the other city talks it consumes consecutive blocks of five
    /// localized strings.
    /// </summary>
    public static string CityTalk3() {
        switch (ME.user.Query<int>("style")) {
            case 1:
                return string.Format(L.NewBie_89, new object[0]);
            case 3:
                return string.Format(L.NewBie_90, "[e4751b]");
            case 4:
                return string.Format(L.NewBie_91, new object[0]);
            case 2:
                return string.Format(L.NewBie_92, "[8e8e8e]");
            case 5:
                return string.Format(L.NewBie_93, new object[0]);
        }
        return string.Empty;
    }
    /// <summary>
    /// Returns the style's line of text. The argument pattern is the same as in the city talks.
    /// </summary>
    public static string Instance1() {
        switch (ME.user.Query<int>("style")) {
            case 1:
                return string.Format(L.NewBie_94, new object[0]);
            case 3:
                return string.Format(L.NewBie_95, "[e4751b]");
            case 4:
                return string.Format(L.NewBie_96, new object[0]);
            case 2:
                return string.Format(L.NewBie_97, "[8e8e8e]");
            case 5:
                return string.Format(L.NewBie_98, new object[0]);
        }
        return string.Empty;
    }
    /// <summary>
    /// Same pattern as Instance1.
    /// </summary>
    public static string Instance2() {
        switch (ME.user.Query<int>("style")) {
            case 1:
                return string.Format(L.NewBie_99, new object[0]);
            case 3:
                return string.Format(L.NewBie_100, "[e4751b]");
            case 4:
                return string.Format(L.NewBie_101, new object[0]);
            case 2:
                return string.Format(L.NewBie_102, "[8e8e8e]");
            case 5:
                return string.Format(L.NewBie_103, new object[0]);
        }
        return string.Empty;
    }
    /// <summary>
    /// Same pattern. Its strings continue the same numbering as the instance talks.
    /// </summary>
    public static string GetPet1() {
        switch (ME.user.Query<int>("style")) {
            case 1:
                return string.Format(L.NewBie_104, new object[0]);
            case 3:
                return string.Format(L.NewBie_105, "[e4751b]");
            case 4:
                return string.Format(L.NewBie_106, new object[0]);
            case 2:
                return string.Format(L.NewBie_107, "[8e8e8e]");
            case 5:
                return string.Format(L.NewBie_108, new object[0]);
        }
        return string.Empty;
    }
    /// <summary>
    /// Same argument pattern as GetPet1, but it takes its strings from a later block (174 to 178)
    /// instead of the block that follows GetPet1.
    /// </summary>
    public static string GetPet2() {
        switch (ME.user.Query<int>("style")) {
            case 1:
                return string.Format(L.NewBie_174, new object[0]);
            case 3:
                return string.Format(L.NewBie_175, "[e4751b]");
            case 4:
                return string.Format(L.NewBie_176, new object[0]);
            case 2:
                return string.Format(L.NewBie_177, "[8e8e8e]");
            case 5:
                return string.Format(L.NewBie_178, new object[0]);
        }
        return string.Empty;
    }
    /// <summary>
    /// Here style 3 is formatted without arguments, unlike most of the methods around it, so its
    /// template must not contain a {0}. Only style 2 receives a tag.
    /// </summary>
    public static string GetSoulDialog() {
        switch (ME.user.Query<int>("style")) {
            case 1:
                return string.Format(L.NewBie_109, new object[0]);
            case 3:
                return string.Format(L.NewBie_110, new object[0]);
            case 4:
                return string.Format(L.NewBie_111, new object[0]);
            case 2:
                return string.Format(L.NewBie_112, "[8e8e8e]");
            case 5:
                return string.Format(L.NewBie_113, new object[0]);
        }
        return string.Empty;
    }
    /// <summary>
    /// Continues the city lines after GetSoulDialog, using the usual pattern where only styles 3
    /// and 2 get a tag.
    /// </summary>
    public static string CityTalk4() {
        switch (ME.user.Query<int>("style")) {
            case 1:
                return string.Format(L.NewBie_114, new object[0]);
            case 3:
                return string.Format(L.NewBie_115, "[e4751b]");
            case 4:
                return string.Format(L.NewBie_116, new object[0]);
            case 2:
                return string.Format(L.NewBie_117, "[8e8e8e]");
            case 5:
                return string.Format(L.NewBie_118, new object[0]);
        }
        return string.Empty;
    }
    /// <summary>
    /// Same pattern as CityTalk4.
    /// </summary>
    public static string CityTalk5() {
        switch (ME.user.Query<int>("style")) {
            case 1:
                return string.Format(L.NewBie_119, new object[0]);
            case 3:
                return string.Format(L.NewBie_120, "[e4751b]");
            case 4:
                return string.Format(L.NewBie_121, new object[0]);
            case 2:
                return string.Format(L.NewBie_122, "[8e8e8e]");
            case 5:
                return string.Format(L.NewBie_123, new object[0]);
        }
        return string.Empty;
    }
    /// <summary>
    /// Same pattern. An unknown style returns string.Empty.
    /// </summary>
    public static string CityTalk6() {
        switch (ME.user.Query<int>("style")) {
            case 1:
                return string.Format(L.NewBie_124, new object[0]);
            case 3:
                return string.Format(L.NewBie_125, "[e4751b]");
            case 4:
                return string.Format(L.NewBie_126, new object[0]);
            case 2:
                return string.Format(L.NewBie_127, "[8e8e8e]");
            case 5:
                return string.Format(L.NewBie_128, new object[0]);
        }
        return string.Empty;
    }
    /// <summary>
    /// Same pattern as the city talks before it.
    /// </summary>
    public static string CityTalk7() {
        switch (ME.user.Query<int>("style")) {
            case 1:
                return string.Format(L.NewBie_129, new object[0]);
            case 3:
                return string.Format(L.NewBie_130, "[e4751b]");
            case 4:
                return string.Format(L.NewBie_131, new object[0]);
            case 2:
                return string.Format(L.NewBie_132, "[8e8e8e]");
            case 5:
                return string.Format(L.NewBie_133, new object[0]);
        }
        return string.Empty;
    }
    /// <summary>
    /// Same pattern. Styles 1, 4 and 5 must be free of placeholders.
    /// </summary>
    public static string CityTalk8() {
        switch (ME.user.Query<int>("style")) {
            case 1:
                return string.Format(L.NewBie_134, new object[0]);
            case 3:
                return string.Format(L.NewBie_135, "[e4751b]");
            case 4:
                return string.Format(L.NewBie_136, new object[0]);
            case 2:
                return string.Format(L.NewBie_137, "[8e8e8e]");
            case 5:
                return string.Format(L.NewBie_138, new object[0]);
        }
        return string.Empty;
    }
    /// <summary>
    /// Same pattern as the city talks before it.
    /// </summary>
    public static string CityTalk9() {
        switch (ME.user.Query<int>("style")) {
            case 1:
                return string.Format(L.NewBie_139, new object[0]);
            case 3:
                return string.Format(L.NewBie_140, "[e4751b]");
            case 4:
                return string.Format(L.NewBie_141, new object[0]);
            case 2:
                return string.Format(L.NewBie_142, "[8e8e8e]");
            case 5:
                return string.Format(L.NewBie_143, new object[0]);
        }
        return string.Empty;
    }
    /// <summary>
    /// Same pattern as the city talks before it.
    /// </summary>
    public static string CityTalk10() {
        switch (ME.user.Query<int>("style")) {
            case 1:
                return string.Format(L.NewBie_144, new object[0]);
            case 3:
                return string.Format(L.NewBie_145, "[e4751b]");
            case 4:
                return string.Format(L.NewBie_146, new object[0]);
            case 2:
                return string.Format(L.NewBie_147, "[8e8e8e]");
            case 5:
                return string.Format(L.NewBie_148, new object[0]);
        }
        return string.Empty;
    }
    /// <summary>
    /// Same pattern as the city talks before it.
    /// </summary>
    public static string CityTalk11() {
        switch (ME.user.Query<int>("style")) {
            case 1:
                return string.Format(L.NewBie_149, new object[0]);
            case 3:
                return string.Format(L.NewBie_150, "[e4751b]");
            case 4:
                return string.Format(L.NewBie_151, new object[0]);
            case 2:
                return string.Format(L.NewBie_152, "[8e8e8e]");
            case 5:
                return string.Format(L.NewBie_153, new object[0]);
        }
        return string.Empty;
    }
    /// <summary>
    /// Same pattern as the city talks before it.
    /// </summary>
    public static string CityTalk12() {
        switch (ME.user.Query<int>("style")) {
            case 1:
                return string.Format(L.NewBie_154, new object[0]);
            case 3:
                return string.Format(L.NewBie_155, "[e4751b]");
            case 4:
                return string.Format(L.NewBie_156, new object[0]);
            case 2:
                return string.Format(L.NewBie_157, "[8e8e8e]");
            case 5:
                return string.Format(L.NewBie_158, new object[0]);
        }
        return string.Empty;
    }
    /// <summary>
    /// Same pattern as the city talks before it.
    /// </summary>
    public static string CityTalk13() {
        switch (ME.user.Query<int>("style")) {
            case 1:
                return string.Format(L.NewBie_159, new object[0]);
            case 3:
                return string.Format(L.NewBie_160, "[e4751b]");
            case 4:
                return string.Format(L.NewBie_161, new object[0]);
            case 2:
                return string.Format(L.NewBie_162, "[8e8e8e]");
            case 5:
                return string.Format(L.NewBie_163, new object[0]);
        }
        return string.Empty;
    }
    /// <summary>
    /// Last of the numbered city lines. It uses the final block before RefitTalk.
    /// </summary>
    public static string CityTalk14() {
        switch (ME.user.Query<int>("style")) {
            case 1:
                return string.Format(L.NewBie_164, new object[0]);
            case 3:
                return string.Format(L.NewBie_165, "[e4751b]");
            case 4:
                return string.Format(L.NewBie_166, new object[0]);
            case 2:
                return string.Format(L.NewBie_167, "[8e8e8e]");
            case 5:
                return string.Format(L.NewBie_168, new object[0]);
        }
        return string.Empty;
    }
    /// <summary>
    /// Same argument pattern as the city talks, with strings 169 to 173. The next block, 174 to
    /// 178, belongs to GetPet2.
    /// </summary>
    public static string RefitTalk() {
        switch (ME.user.Query<int>("style")) {
            case 1:
                return string.Format(L.NewBie_169, new object[0]);
            case 3:
                return string.Format(L.NewBie_170, "[e4751b]");
            case 4:
                return string.Format(L.NewBie_171, new object[0]);
            case 2:
                return string.Format(L.NewBie_172, "[8e8e8e]");
            case 5:
                return string.Format(L.NewBie_173, new object[0]);
        }
        return string.Empty;
    }
    /// <summary>
    /// Sends the current step as a string together with op and extraInfo, but only while InNewbie
    /// holds. Step is read once for that check and again for the message, so each read queries the
    /// task info.
    /// </summary>
    public static void RecordNewbieOp(string op, string extraInfo) {
        if (InNewbie) {
            // Any exception thrown while sending is logged through Debug.LogException and not
            // rethrown, so a failed record never stops the caller.
            try {
                Operation.CmdRecordNewbieOperStep.Go(Step.ToString(), op, extraInfo);
            }
            catch (System.Exception e) {
                Debug.LogException(e);
            }
        }
    }
    /// <summary>
    /// Records a menu choice, but only for steps from 381 up to 2000. At or below 380, or outside
    /// the newbie range, nothing is sent.
    /// </summary>
    public static void RecordNewbieMenuSelect(string op, LPCValue selectItem) {
        if (InNewbie && Step > 380) {
            try {
                string info = string.Empty;
                // The info starts empty and picks up the current menu's content only if the
                // mapping has a "content" key.
                if (MenuM.CurrMenu.AsMapping.ContainsKey("content")) {
                    info = MenuM.CurrMenu.AsMapping["content"].AsString;
                    // Longer text is cut to 10 characters plus "...": a 25-character content
                    // string is sent as 13 characters. Text of exactly 10 characters is kept
                    // whole.
                    if (info.Length > 10) {
                        info = info.Substring(0, 10) + "...";
                    }
                }
                // "name" takes priority over "type", and if neither key is present nothing is
                // appended. The appended part follows the content with no separator between them.
                if (selectItem.AsMapping.ContainsKey("name")) {
                    info += "selected=" + selectItem.AsMapping["name"].AsString;
                }
                else if (selectItem.AsMapping.ContainsKey("type")) {
                    info += "selected_type=" + selectItem.AsMapping["type"].AsString;
                }
                // If selectItem or MenuM.CurrMenu is null, the member access inside the try throws
                // a NullReferenceException. It is caught below, and no record is sent.
                Operation.CmdRecordNewbieOperStep.Go(Step.ToString(), op, info);
            }
            catch (System.Exception e) {
                Debug.LogException(e);
            }
        }
    }
}
