/*
 * Builds the list of six wanted-target entries that is returned to the caller, one mapping per
 * target index from 1 to 6. For each index it asks ActivityM whether that target is finished and
 * whether its bonus is set, then uses the pair to pick one of three description texts assembled
 * from localized L fragments. Entries 5 and 6 also insert health numbers derived from the current
 * user's level. Each mapping is appended straight after its description is built, so array
 * position i always holds id i+1.
 */
using Logic;
using Logic.LPC;

public partial class ScriptM {
    /// <summary>
    /// Takes no arguments and reads all state through ActivityM and ME.user. The result is an
    /// LPCValue array typed as object, and it always holds exactly six mappings whatever the flags
    /// are.
    /// </summary>
    static object CALC_WANTED_ACTIVITY_REWARD() {
        // Starts empty and receives one Add per target, so the order of the six blocks below is
        // the order callers see.
        LPCValue ret = LPCValueFactory.CreateArray();

	// Both flags are read for target index 1. The else-if chain below covers all four
	// combinations: not finished takes the first branch whatever the bonus flag is, finished
	// without bonus takes the second, and finished with bonus takes the third.
	bool wantedFinished = Logic.ActivityM.GetWantedFinished(1);
	bool wantedBonus = Logic.ActivityM.GetWantedBonus(1);

	// The level is read once here and feeds only the health values used by targets 5 and 6. It is
	// computed before any entry is built, so every branch of those entries formats the same
	// numbers.
	int userLevel = ME.user.Query<int>("level");
	// The level's maximum health is the base for the three derived values below.
	int healthMax = Formula<int>("CALC_LEVEL_MAX_HP", userLevel);
	// Each cast to int truncates toward zero. For example, a max of 1000 gives 300, 1100 and 1350,
	// while a max of 999 gives 299 (from 299.7), 1098 (from 1098.9) and 1348 (from 1348.95).
	int healthMin = (int)(0.3 * healthMax);
	int healthMax2 = (int)(1.1 * healthMax);
	// The flat 300 is added before truncation, so the value is 300 plus 105 percent of the max,
	// rounded down.
	int healthMax3 = (int)(300.0 + 1.05 * healthMax);

	// Starts empty, and exactly one branch appends to it. It can only end up empty if the chosen
	// fragments themselves are empty.
	string desc = string.Empty;
	// An unfinished target gets this text even when its bonus flag is set, because this test runs
	// first.
	if (!wantedFinished) {
        desc += L.CALC_WANTED_ACTIVITY_REWARD_1
              + L.CALC_WANTED_ACTIVITY_REWARD_2
              + L.CALC_WANTED_ACTIVITY_REWARD_3;
	    // The single newline splits each description into two parts: the first three fragments
	    // before it, and the remaining fragments after it. Every branch for every target keeps
	    // this shape.
	    desc += "\n";
        desc += L.CALC_WANTED_ACTIVITY_REWARD_4
              + L.CALC_WANTED_ACTIVITY_REWARD_5;
	}
	else if (wantedFinished == true && wantedBonus == false) {
        desc +=  L.CALC_WANTED_ACTIVITY_REWARD_6
              + L.CALC_WANTED_ACTIVITY_REWARD_7
              + L.CALC_WANTED_ACTIVITY_REWARD_8;
	    desc += "\n";
        desc +=  L.CALC_WANTED_ACTIVITY_REWARD_9
              + L.CALC_WANTED_ACTIVITY_REWARD_10;
	}
	else if (wantedBonus == true) {
        desc +=  L.CALC_WANTED_ACTIVITY_REWARD_11
              + L.CALC_WANTED_ACTIVITY_REWARD_12
              + L.CALC_WANTED_ACTIVITY_REWARD_13;
	    desc += "\n";
        desc +=  L.CALC_WANTED_ACTIVITY_REWARD_14
              + L.CALC_WANTED_ACTIVITY_REWARD_15;
	}

	// Each entry carries the same four keys: id, type, icon and desc. Type is "monster" for all
	// six entries, and only id, icon and desc vary.
	LPCValue o = LPCValueFactory.CreateMapping();
	// The id equals the index passed to GetWantedFinished and GetWantedBonus for this block, which
	// ties each entry to its flags.
	o.AsMapping.Add("id", LPCValueFactory.Create(1));
	o.AsMapping.Add("type", LPCValueFactory.Create("monster"));
	// The icon name runs one ahead of the id: id 1 uses "wanted2", and so on up to id 6 with
	// "wanted7".
	o.AsMapping.Add("icon", LPCValueFactory.Create("wanted2"));
	o.AsMapping.Add("desc", LPCValueFactory.Create(desc));
	// The entry is stored only after desc is final, because the string value is created from desc
	// at that point.
	ret.AsArray.Add(o);

	// Target 2 repeats the same three-way selection, using its own flags and its own fragment
	// range.
	bool wantedFinished2 = Logic.ActivityM.GetWantedFinished(2);
	bool wantedBonus2 = Logic.ActivityM.GetWantedBonus(2);

	// Each target uses a separate string variable, so text from an earlier target cannot leak into
	// a later one.
	string desc2 = string.Empty;
	if (!wantedFinished2) {
        desc2 += L.CALC_WANTED_ACTIVITY_REWARD_16
               + L.CALC_WANTED_ACTIVITY_REWARD_17
               + L.CALC_WANTED_ACTIVITY_REWARD_18;
	    desc2 += "\n";
        desc2 += L.CALC_WANTED_ACTIVITY_REWARD_19
               + L.CALC_WANTED_ACTIVITY_REWARD_20;
	}
	else if (wantedFinished2 == true && wantedBonus2 == false) {
        desc2 += L.CALC_WANTED_ACTIVITY_REWARD_21
               + L.CALC_WANTED_ACTIVITY_REWARD_22
               + L.CALC_WANTED_ACTIVITY_REWARD_23;
	    desc2 += "\n";
        desc2 += L.CALC_WANTED_ACTIVITY_REWARD_24
               + L.CALC_WANTED_ACTIVITY_REWARD_25;
	}
	else if (wantedBonus2 == true) {
        desc2 += L.CALC_WANTED_ACTIVITY_REWARD_26
               + L.CALC_WANTED_ACTIVITY_REWARD_27
               + L.CALC_WANTED_ACTIVITY_REWARD_28;
	    desc2 += "\n";
        desc2 += L.CALC_WANTED_ACTIVITY_REWARD_29
               + L.CALC_WANTED_ACTIVITY_REWARD_30;
	}

	// A new mapping must be created before reusing o. Otherwise the following Adds would go into
	// the mapping for id 1, which is already stored in ret.
	o = LPCValueFactory.CreateMapping();
	o.AsMapping.Add("id", LPCValueFactory.Create(2));
	o.AsMapping.Add("type", LPCValueFactory.Create("monster"));
	o.AsMapping.Add("icon", LPCValueFactory.Create("wanted3"));
	o.AsMapping.Add("desc", LPCValueFactory.Create(desc2));
	ret.AsArray.Add(o);

	// Target 3 uses the same flag logic. Its part after the newline is built from fifteen
	// fragments instead of two, and it contains no computed numbers.
	bool wantedFinished3 = Logic.ActivityM.GetWantedFinished(3);
	bool wantedBonus3 = Logic.ActivityM.GetWantedBonus(3);

	// As with the other targets, desc3 starts empty and only the branch picked by the flags writes
	// to it.
	string desc3 = string.Empty;
	if (!wantedFinished3) {
        desc3 += L.CALC_WANTED_ACTIVITY_REWARD_31
               + L.CALC_WANTED_ACTIVITY_REWARD_32
               + L.CALC_WANTED_ACTIVITY_REWARD_33;
	    desc3 += "\n";
        desc3 += L.CALC_WANTED_ACTIVITY_REWARD_34
               + L.CALC_WANTED_ACTIVITY_REWARD_35
               + L.CALC_WANTED_ACTIVITY_REWARD_36
               + L.CALC_WANTED_ACTIVITY_REWARD_37
               + L.CALC_WANTED_ACTIVITY_REWARD_38
               + L.CALC_WANTED_ACTIVITY_REWARD_39
               + L.CALC_WANTED_ACTIVITY_REWARD_40
               + L.CALC_WANTED_ACTIVITY_REWARD_41
               + L.CALC_WANTED_ACTIVITY_REWARD_42
               + L.CALC_WANTED_ACTIVITY_REWARD_43
               + L.CALC_WANTED_ACTIVITY_REWARD_44
               + L.CALC_WANTED_ACTIVITY_REWARD_45
               + L.CALC_WANTED_ACTIVITY_REWARD_46
               + L.CALC_WANTED_ACTIVITY_REWARD_47
               + L.CALC_WANTED_ACTIVITY_REWARD_48;
	}
	else if (wantedFinished3 == true && wantedBonus3 == false) {
        desc3 += L.CALC_WANTED_ACTIVITY_REWARD_49
               + L.CALC_WANTED_ACTIVITY_REWARD_50
               + L.CALC_WANTED_ACTIVITY_REWARD_51;
	    desc3 += "\n";
        desc3 += L.CALC_WANTED_ACTIVITY_REWARD_52
               + L.CALC_WANTED_ACTIVITY_REWARD_53
               + L.CALC_WANTED_ACTIVITY_REWARD_54
               + L.CALC_WANTED_ACTIVITY_REWARD_55
               + L.CALC_WANTED_ACTIVITY_REWARD_56
               + L.CALC_WANTED_ACTIVITY_REWARD_57
               + L.CALC_WANTED_ACTIVITY_REWARD_58
               + L.CALC_WANTED_ACTIVITY_REWARD_59
               + L.CALC_WANTED_ACTIVITY_REWARD_60
               + L.CALC_WANTED_ACTIVITY_REWARD_61
               + L.CALC_WANTED_ACTIVITY_REWARD_62
               + L.CALC_WANTED_ACTIVITY_REWARD_63
               + L.CALC_WANTED_ACTIVITY_REWARD_64
               + L.CALC_WANTED_ACTIVITY_REWARD_65
               + L.CALC_WANTED_ACTIVITY_REWARD_66;
	}
	else if (wantedBonus3 == true) {
        desc3 += L.CALC_WANTED_ACTIVITY_REWARD_67
               + L.CALC_WANTED_ACTIVITY_REWARD_68
               + L.CALC_WANTED_ACTIVITY_REWARD_69;
	    desc3 += "\n";
        desc3 += L.CALC_WANTED_ACTIVITY_REWARD_70
               + L.CALC_WANTED_ACTIVITY_REWARD_71
               + L.CALC_WANTED_ACTIVITY_REWARD_72
               + L.CALC_WANTED_ACTIVITY_REWARD_73
               + L.CALC_WANTED_ACTIVITY_REWARD_74
               + L.CALC_WANTED_ACTIVITY_REWARD_75
               + L.CALC_WANTED_ACTIVITY_REWARD_76
               + L.CALC_WANTED_ACTIVITY_REWARD_77
               + L.CALC_WANTED_ACTIVITY_REWARD_78
               + L.CALC_WANTED_ACTIVITY_REWARD_79
               + L.CALC_WANTED_ACTIVITY_REWARD_80
               + L.CALC_WANTED_ACTIVITY_REWARD_81
               + L.CALC_WANTED_ACTIVITY_REWARD_82
               + L.CALC_WANTED_ACTIVITY_REWARD_83
               + L.CALC_WANTED_ACTIVITY_REWARD_84;
	}

	// A new mapping is built for id 3 with icon "wanted4", following the same key layout as the
	// earlier entries.
	o = LPCValueFactory.CreateMapping();
	o.AsMapping.Add("id", LPCValueFactory.Create(3));
	o.AsMapping.Add("type", LPCValueFactory.Create("monster"));
	o.AsMapping.Add("icon", LPCValueFactory.Create("wanted4"));
	o.AsMapping.Add("desc", LPCValueFactory.Create(desc3));
	ret.AsArray.Add(o);

	// Target 4 follows the pattern of target 3, with sixteen fragments after the newline in each
	// branch.
	bool wantedFinished4 = Logic.ActivityM.GetWantedFinished(4);
	bool wantedBonus4 = Logic.ActivityM.GetWantedBonus(4);

	string desc4 = string.Empty;
	// The branch order is the same as for the other targets: not finished, then finished without
	// bonus, then bonus.
	if (!wantedFinished4) {
        desc4 += L.CALC_WANTED_ACTIVITY_REWARD_85
               + L.CALC_WANTED_ACTIVITY_REWARD_86
               + L.CALC_WANTED_ACTIVITY_REWARD_87;
	    desc4 += "\n";
        desc4 += L.CALC_WANTED_ACTIVITY_REWARD_88
               + L.CALC_WANTED_ACTIVITY_REWARD_89
               + L.CALC_WANTED_ACTIVITY_REWARD_90
               + L.CALC_WANTED_ACTIVITY_REWARD_91
               + L.CALC_WANTED_ACTIVITY_REWARD_92
               + L.CALC_WANTED_ACTIVITY_REWARD_93
               + L.CALC_WANTED_ACTIVITY_REWARD_94
               + L.CALC_WANTED_ACTIVITY_REWARD_95
               + L.CALC_WANTED_ACTIVITY_REWARD_96
               + L.CALC_WANTED_ACTIVITY_REWARD_97
               + L.CALC_WANTED_ACTIVITY_REWARD_98
               + L.CALC_WANTED_ACTIVITY_REWARD_99
               + L.CALC_WANTED_ACTIVITY_REWARD_100
               + L.CALC_WANTED_ACTIVITY_REWARD_101
               + L.CALC_WANTED_ACTIVITY_REWARD_102
               + L.CALC_WANTED_ACTIVITY_REWARD_103;
	}
	else if (wantedFinished4 == true && wantedBonus4 == false) {
        desc4 +=  L.CALC_WANTED_ACTIVITY_REWARD_104
               + L.CALC_WANTED_ACTIVITY_REWARD_105
               + L.CALC_WANTED_ACTIVITY_REWARD_106;
	    desc4 += "\n";
        desc4 +=  L.CALC_WANTED_ACTIVITY_REWARD_107
               + L.CALC_WANTED_ACTIVITY_REWARD_108
               + L.CALC_WANTED_ACTIVITY_REWARD_109
               + L.CALC_WANTED_ACTIVITY_REWARD_110
               + L.CALC_WANTED_ACTIVITY_REWARD_111
               + L.CALC_WANTED_ACTIVITY_REWARD_112
               + L.CALC_WANTED_ACTIVITY_REWARD_113
               + L.CALC_WANTED_ACTIVITY_REWARD_114
               + L.CALC_WANTED_ACTIVITY_REWARD_115
               + L.CALC_WANTED_ACTIVITY_REWARD_116
               + L.CALC_WANTED_ACTIVITY_REWARD_117
               + L.CALC_WANTED_ACTIVITY_REWARD_118
               + L.CALC_WANTED_ACTIVITY_REWARD_119
               + L.CALC_WANTED_ACTIVITY_REWARD_120
               + L.CALC_WANTED_ACTIVITY_REWARD_121
               + L.CALC_WANTED_ACTIVITY_REWARD_122;
	}
	else if (wantedBonus4 == true) {
        desc4 +=  L.CALC_WANTED_ACTIVITY_REWARD_123
               + L.CALC_WANTED_ACTIVITY_REWARD_124
               + L.CALC_WANTED_ACTIVITY_REWARD_125;
	    desc4 += "\n";
        desc4 += L.CALC_WANTED_ACTIVITY_REWARD_126
               + L.CALC_WANTED_ACTIVITY_REWARD_127
               + L.CALC_WANTED_ACTIVITY_REWARD_128
               + L.CALC_WANTED_ACTIVITY_REWARD_129
               + L.CALC_WANTED_ACTIVITY_REWARD_130
               + L.CALC_WANTED_ACTIVITY_REWARD_131
               + L.CALC_WANTED_ACTIVITY_REWARD_132
               + L.CALC_WANTED_ACTIVITY_REWARD_133
               + L.CALC_WANTED_ACTIVITY_REWARD_134
               + L.CALC_WANTED_ACTIVITY_REWARD_135
               + L.CALC_WANTED_ACTIVITY_REWARD_136
               + L.CALC_WANTED_ACTIVITY_REWARD_137
               + L.CALC_WANTED_ACTIVITY_REWARD_138
               + L.CALC_WANTED_ACTIVITY_REWARD_139
               + L.CALC_WANTED_ACTIVITY_REWARD_140
               + L.CALC_WANTED_ACTIVITY_REWARD_141;
	}

	// The entry for id 4 uses icon "wanted5". It is appended fourth, so it sits at array position
	// 3.
	o = LPCValueFactory.CreateMapping();
	o.AsMapping.Add("id", LPCValueFactory.Create(4));
	o.AsMapping.Add("type", LPCValueFactory.Create("monster"));
	o.AsMapping.Add("icon", LPCValueFactory.Create("wanted5"));
	o.AsMapping.Add("desc", LPCValueFactory.Create(desc4));
	ret.AsArray.Add(o);


	// Target 5 is the first entry whose text depends on the user. Each of its three branches
	// passes healthMin into one fragment through string.Format.
	bool wantedFinished5 = Logic.ActivityM.GetWantedFinished(5);
	bool wantedBonus5 = Logic.ActivityM.GetWantedBonus(5);

	string desc5 = string.Empty;
	// All three branches for target 5 format a fragment with healthMin as argument {0}. If that
	// fragment referred to a higher placeholder index, string.Format would throw a
	// FormatException.
	if (!wantedFinished5) {
        desc5 +=  L.CALC_WANTED_ACTIVITY_REWARD_142
               + L.CALC_WANTED_ACTIVITY_REWARD_143
               + L.CALC_WANTED_ACTIVITY_REWARD_144;
	    desc5 += "\n";
        // With a level max health of 1000, the formatted fragment receives 300. The surrounding
        // fragments are concatenated unchanged before and after it.
        desc5 += L.CALC_WANTED_ACTIVITY_REWARD_145
               + L.CALC_WANTED_ACTIVITY_REWARD_146
               + L.CALC_WANTED_ACTIVITY_REWARD_147
               + L.CALC_WANTED_ACTIVITY_REWARD_148
               + L.CALC_WANTED_ACTIVITY_REWARD_149
               + L.CALC_WANTED_ACTIVITY_REWARD_150
               + L.CALC_WANTED_ACTIVITY_REWARD_151
               + L.CALC_WANTED_ACTIVITY_REWARD_152
               + L.CALC_WANTED_ACTIVITY_REWARD_153
               + L.CALC_WANTED_ACTIVITY_REWARD_154
               + L.CALC_WANTED_ACTIVITY_REWARD_155
               + L.CALC_WANTED_ACTIVITY_REWARD_156
               + string.Format(L.CALC_WANTED_ACTIVITY_REWARD_157, healthMin)
               + L.CALC_WANTED_ACTIVITY_REWARD_158
               + L.CALC_WANTED_ACTIVITY_REWARD_159
               + L.CALC_WANTED_ACTIVITY_REWARD_160;
	}
	else if (wantedFinished5 == true && wantedBonus5 == false) {
        // The finished-without-bonus text for target 5 uses its own format fragment. It still
        // receives the same healthMin value as the other two branches.
        desc5 +=  L.CALC_WANTED_ACTIVITY_REWARD_161
               + L.CALC_WANTED_ACTIVITY_REWARD_162
               + L.CALC_WANTED_ACTIVITY_REWARD_163;
	    desc5 += "\n";
        desc5 +=  L.CALC_WANTED_ACTIVITY_REWARD_164
               + L.CALC_WANTED_ACTIVITY_REWARD_165
               + L.CALC_WANTED_ACTIVITY_REWARD_166
               + L.CALC_WANTED_ACTIVITY_REWARD_167
               + L.CALC_WANTED_ACTIVITY_REWARD_168
               + L.CALC_WANTED_ACTIVITY_REWARD_169
               + L.CALC_WANTED_ACTIVITY_REWARD_170
               + L.CALC_WANTED_ACTIVITY_REWARD_171
               + L.CALC_WANTED_ACTIVITY_REWARD_172
               + L.CALC_WANTED_ACTIVITY_REWARD_173
               + L.CALC_WANTED_ACTIVITY_REWARD_174
               + L.CALC_WANTED_ACTIVITY_REWARD_175
               + string.Format(L.CALC_WANTED_ACTIVITY_REWARD_176, healthMin)
               + L.CALC_WANTED_ACTIVITY_REWARD_177
               + L.CALC_WANTED_ACTIVITY_REWARD_178
               + L.CALC_WANTED_ACTIVITY_REWARD_179;
	}
	else if (wantedBonus5 == true) {
        // The bonus branch for target 5 also embeds healthMin, so the displayed number does not
        // depend on which flag state is shown.
        desc5 +=  L.CALC_WANTED_ACTIVITY_REWARD_180
               + L.CALC_WANTED_ACTIVITY_REWARD_181
               + L.CALC_WANTED_ACTIVITY_REWARD_182;
	    desc5 += "\n";
        desc5 += L.CALC_WANTED_ACTIVITY_REWARD_183
               + L.CALC_WANTED_ACTIVITY_REWARD_184
               + L.CALC_WANTED_ACTIVITY_REWARD_185
               + L.CALC_WANTED_ACTIVITY_REWARD_186
               + L.CALC_WANTED_ACTIVITY_REWARD_187
               + L.CALC_WANTED_ACTIVITY_REWARD_188
               + L.CALC_WANTED_ACTIVITY_REWARD_189
               + L.CALC_WANTED_ACTIVITY_REWARD_190
               + L.CALC_WANTED_ACTIVITY_REWARD_191
               + L.CALC_WANTED_ACTIVITY_REWARD_192
               + L.CALC_WANTED_ACTIVITY_REWARD_193
               + L.CALC_WANTED_ACTIVITY_REWARD_194
               + string.Format(L.CALC_WANTED_ACTIVITY_REWARD_195, healthMin)
               + L.CALC_WANTED_ACTIVITY_REWARD_196
               + L.CALC_WANTED_ACTIVITY_REWARD_197
               + L.CALC_WANTED_ACTIVITY_REWARD_198;
	}

	// The entry for id 5 uses icon "wanted6" and is appended in fifth place.
	o = LPCValueFactory.CreateMapping();
	o.AsMapping.Add("id", LPCValueFactory.Create(5));
	o.AsMapping.Add("type", LPCValueFactory.Create("monster"));
	o.AsMapping.Add("icon", LPCValueFactory.Create("wanted6"));
	o.AsMapping.Add("desc", LPCValueFactory.Create(desc5));
	ret.AsArray.Add(o);

	// Target 6 embeds two numbers instead of one: healthMax2 as {0} and healthMax3 as {1}, in
	// every branch.
	bool wantedFinished6 = Logic.ActivityM.GetWantedFinished(6);
	bool wantedBonus6 = Logic.ActivityM.GetWantedBonus(6);

	string desc6 = string.Empty;
	// As for every target, the finished flag is tested first. An unfinished target 6 therefore
	// shows this text even when its bonus is set.
	if (!wantedFinished6) {
        desc6 +=  L.CALC_WANTED_ACTIVITY_REWARD_199
               + L.CALC_WANTED_ACTIVITY_REWARD_200
               + L.CALC_WANTED_ACTIVITY_REWARD_201;
	    desc6 += "\n";
        // With a level max health of 1000, the formatted fragment receives 1100 and 1350. Swapping
        // the argument order would swap where the two numbers appear in the text.
        desc6 += L.CALC_WANTED_ACTIVITY_REWARD_202
               + L.CALC_WANTED_ACTIVITY_REWARD_203
               + L.CALC_WANTED_ACTIVITY_REWARD_204
               + L.CALC_WANTED_ACTIVITY_REWARD_205
               + L.CALC_WANTED_ACTIVITY_REWARD_206
               + L.CALC_WANTED_ACTIVITY_REWARD_207
               + L.CALC_WANTED_ACTIVITY_REWARD_208
               + L.CALC_WANTED_ACTIVITY_REWARD_209
               + L.CALC_WANTED_ACTIVITY_REWARD_210
               + L.CALC_WANTED_ACTIVITY_REWARD_211
               + L.CALC_WANTED_ACTIVITY_REWARD_212
               + L.CALC_WANTED_ACTIVITY_REWARD_213
               + L.CALC_WANTED_ACTIVITY_REWARD_214
               + L.CALC_WANTED_ACTIVITY_REWARD_215
               + string.Format(L.CALC_WANTED_ACTIVITY_REWARD_216, healthMax2, healthMax3)
               + L.CALC_WANTED_ACTIVITY_REWARD_217
               + L.CALC_WANTED_ACTIVITY_REWARD_218
               + L.CALC_WANTED_ACTIVITY_REWARD_219;
	}
	else if (wantedFinished6 == true && wantedBonus6 == false) {
        // The finished-without-bonus variant for target 6 formats the same pair of health values
        // into its own fragment.
        desc6 +=  L.CALC_WANTED_ACTIVITY_REWARD_220
               + L.CALC_WANTED_ACTIVITY_REWARD_221
               + L.CALC_WANTED_ACTIVITY_REWARD_222;
	    desc6 += "\n";
        desc6 += L.CALC_WANTED_ACTIVITY_REWARD_223
               + L.CALC_WANTED_ACTIVITY_REWARD_224
               + L.CALC_WANTED_ACTIVITY_REWARD_225
               + L.CALC_WANTED_ACTIVITY_REWARD_226
               + L.CALC_WANTED_ACTIVITY_REWARD_227
               + L.CALC_WANTED_ACTIVITY_REWARD_228
               + L.CALC_WANTED_ACTIVITY_REWARD_229
               + L.CALC_WANTED_ACTIVITY_REWARD_230
               + L.CALC_WANTED_ACTIVITY_REWARD_231
               + L.CALC_WANTED_ACTIVITY_REWARD_232
               + L.CALC_WANTED_ACTIVITY_REWARD_233
               + L.CALC_WANTED_ACTIVITY_REWARD_234
               + L.CALC_WANTED_ACTIVITY_REWARD_235
               + L.CALC_WANTED_ACTIVITY_REWARD_236
               + string.Format(L.CALC_WANTED_ACTIVITY_REWARD_237, healthMax2, healthMax3)
               + L.CALC_WANTED_ACTIVITY_REWARD_238
               + L.CALC_WANTED_ACTIVITY_REWARD_239
               + L.CALC_WANTED_ACTIVITY_REWARD_240;
	}
	else if (wantedBonus6 == true) {
        // The bonus variant for target 6 uses the same two arguments in the same order as the
        // other two branches.
        desc6 +=  L.CALC_WANTED_ACTIVITY_REWARD_241
               + L.CALC_WANTED_ACTIVITY_REWARD_242
               + L.CALC_WANTED_ACTIVITY_REWARD_243;
	    desc6 += "\n";
        desc6 += L.CALC_WANTED_ACTIVITY_REWARD_244
               + L.CALC_WANTED_ACTIVITY_REWARD_245
               + L.CALC_WANTED_ACTIVITY_REWARD_246
               + L.CALC_WANTED_ACTIVITY_REWARD_247
               + L.CALC_WANTED_ACTIVITY_REWARD_248
               + L.CALC_WANTED_ACTIVITY_REWARD_249
               + L.CALC_WANTED_ACTIVITY_REWARD_250
               + L.CALC_WANTED_ACTIVITY_REWARD_251
               + L.CALC_WANTED_ACTIVITY_REWARD_252
               + L.CALC_WANTED_ACTIVITY_REWARD_253
               + L.CALC_WANTED_ACTIVITY_REWARD_254
               + L.CALC_WANTED_ACTIVITY_REWARD_255
               + L.CALC_WANTED_ACTIVITY_REWARD_256
               + L.CALC_WANTED_ACTIVITY_REWARD_257
               + string.Format(L.CALC_WANTED_ACTIVITY_REWARD_258, healthMax2, healthMax3)
               + L.CALC_WANTED_ACTIVITY_REWARD_259
               + L.CALC_WANTED_ACTIVITY_REWARD_260
               + L.CALC_WANTED_ACTIVITY_REWARD_261;
	}

	// The final entry, id 6 with icon "wanted7", is created as a fresh mapping like the others.
	o = LPCValueFactory.CreateMapping();
	o.AsMapping.Add("id", LPCValueFactory.Create(6));
	o.AsMapping.Add("type", LPCValueFactory.Create("monster"));
	o.AsMapping.Add("icon", LPCValueFactory.Create("wanted7"));
	o.AsMapping.Add("desc", LPCValueFactory.Create(desc6));
	ret.AsArray.Add(o);

	// The array now holds six mappings in id order from 1 to 6. Each desc field reflects the flags
	// that were read while its entry was being built.
	return ret;
    }
}
