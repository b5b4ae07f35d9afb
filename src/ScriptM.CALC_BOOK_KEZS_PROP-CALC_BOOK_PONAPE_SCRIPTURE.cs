/*
 * Builds, for a given ilevel, tables of per-level entries. Each of the three methods returns an
 * LPC array of mappings, and each mapping pairs an int "level" with a "prop" array. A prop array
 * is either a leading number followed by a value scaled from ilevel, or a fixed list of numbers
 * that has no ilevel term. A scaled value is computed only when ilevel is strictly above the
 * threshold just below that entry's level; otherwise the string "?" takes its place, so that
 * second element may be an int or a string. Entries are appended in non-decreasing level order,
 * and the methods share no state, so they can be called in any order.
 */
using UnityEngine;
using Logic.LPC;

public partial class ScriptM
{
	/// <summary>
	/// Returns 11 entries, at levels 1, 1, 10, 11, 11, 20, 21, 21, 26, 26 and 30, whatever ilevel
	/// is. Example with ilevel 23: the level-1 entries get 23*30=690, the level-11 entries
	/// (23-10)*30=390, the level-21 entries (23-20)*75=225, and the level-26 entries "?" because 23
	/// is not above 25. The declared return type is object while the value built is an LPCValue, so
	/// callers must cast it back.
	/// </summary>
	private static object CALC_BOOK_KEZS_PROP (int ilevel){
		// Outer result array; every entry is added through its AsArray value held in nested_19cd0,
		// in the order the blocks below appear.
		LPCValue mapping_19cd0 = LPCValueFactory.CreateArray();
		LPCArray nested_19cd0 = mapping_19cd0.AsArray;
		// Working prop array and entry mapping for the first entry; both are replaced with new
		// ones before each later entry, so each entry gets its own containers.
		LPCValue mapping_19b70 = LPCValueFactory.CreateArray();
		LPCValue mapping_19fb0 = LPCValueFactory.CreateMapping();
		mapping_19b70.AsArray.Add(LPCValueFactory.Create(25));
		// Strict test: an ilevel of 0 or below yields "?" rather than 0 or a negative product, and
		// ilevel 1 gives 30.
		if (ilevel > 0) {
			mapping_19b70.AsArray.Add(LPCValueFactory.Create(ilevel * 30));
		}
		else {
			mapping_19b70.AsArray.Add(LPCValueFactory.Create("?"));
		}
		// The stored level is a constant and does not depend on ilevel; only the prop values
		// change with it.
		mapping_19fb0.AsMapping.Add("level", LPCValueFactory.Create(1));
		mapping_19fb0.AsMapping.Add("prop", mapping_19b70);
		nested_19cd0.Add (mapping_19fb0);
		// Reassigning rather than clearing leaves the first entry's prop array and mapping
		// unchanged when the next entry is built.
		mapping_19b70 = LPCValueFactory.CreateArray();
		mapping_19fb0 = LPCValueFactory.CreateMapping();
		mapping_19b70.AsArray.Add(LPCValueFactory.Create(26));
		if (ilevel > 0) {
			mapping_19b70.AsArray.Add(LPCValueFactory.Create(ilevel * 30));
		}
		else {
			mapping_19b70.AsArray.Add(LPCValueFactory.Create("?"));
		}
		mapping_19fb0.AsMapping.Add("level", LPCValueFactory.Create(1));
		mapping_19fb0.AsMapping.Add("prop", mapping_19b70);
		nested_19cd0.Add (mapping_19fb0);
		mapping_19b70 = LPCValueFactory.CreateArray();
		mapping_19fb0 = LPCValueFactory.CreateMapping();
		// Fixed entry with three numbers and no "?" form; the same triple appears again at level
		// 30, while the level-20 triple differs only in its last number.
		mapping_19b70.AsArray.Add(LPCValueFactory.Create(639));
		mapping_19b70.AsArray.Add(LPCValueFactory.Create(1));
		mapping_19b70.AsArray.Add(LPCValueFactory.Create(20429));
		mapping_19fb0.AsMapping.Add("level", LPCValueFactory.Create(10));
		mapping_19fb0.AsMapping.Add("prop", mapping_19b70);
		nested_19cd0.Add (mapping_19fb0);
		mapping_19b70 = LPCValueFactory.CreateArray();
		mapping_19fb0 = LPCValueFactory.CreateMapping();
		mapping_19b70.AsArray.Add(LPCValueFactory.Create(10));
		// The threshold moves to 10 and is subtracted before scaling, so ilevel 11 gives 30, not
		// 330, and ilevel 10 itself still gives "?".
		if (ilevel > 10) {
			mapping_19b70.AsArray.Add(LPCValueFactory.Create((ilevel - 10) * 30));
		}
		else {
			mapping_19b70.AsArray.Add(LPCValueFactory.Create("?"));
		}
		mapping_19fb0.AsMapping.Add("level", LPCValueFactory.Create(11));
		mapping_19fb0.AsMapping.Add("prop", mapping_19b70);
		nested_19cd0.Add (mapping_19fb0);
		mapping_19b70 = LPCValueFactory.CreateArray();
		mapping_19fb0 = LPCValueFactory.CreateMapping();
		mapping_19b70.AsArray.Add(LPCValueFactory.Create(2768));
		// Same threshold and formula as the entry above; only the leading number differs, so both
		// level-11 entries always carry the same second element.
		if (ilevel > 10) {
			mapping_19b70.AsArray.Add(LPCValueFactory.Create((ilevel - 10) * 30));
		}
		else {
			mapping_19b70.AsArray.Add(LPCValueFactory.Create("?"));
		}
		mapping_19fb0.AsMapping.Add("level", LPCValueFactory.Create(11));
		mapping_19fb0.AsMapping.Add("prop", mapping_19b70);
		nested_19cd0.Add (mapping_19fb0);
		mapping_19b70 = LPCValueFactory.CreateArray();
		mapping_19fb0 = LPCValueFactory.CreateMapping();
		mapping_19b70.AsArray.Add(LPCValueFactory.Create(639));
		mapping_19b70.AsArray.Add(LPCValueFactory.Create(1));
		mapping_19b70.AsArray.Add(LPCValueFactory.Create(20430));
		mapping_19fb0.AsMapping.Add("level", LPCValueFactory.Create(20));
		mapping_19fb0.AsMapping.Add("prop", mapping_19b70);
		nested_19cd0.Add (mapping_19fb0);
		mapping_19b70 = LPCValueFactory.CreateArray();
		mapping_19fb0 = LPCValueFactory.CreateMapping();
		mapping_19b70.AsArray.Add(LPCValueFactory.Create(2978));
		// From level 21 the step rises to 75 per level above 20: ilevel 24 gives (24-20)*75=300.
		if (ilevel > 20) {
			mapping_19b70.AsArray.Add(LPCValueFactory.Create((ilevel - 20) * 75));
		}
		else {
			mapping_19b70.AsArray.Add(LPCValueFactory.Create("?"));
		}
		mapping_19fb0.AsMapping.Add("level", LPCValueFactory.Create(21));
		mapping_19fb0.AsMapping.Add("prop", mapping_19b70);
		nested_19cd0.Add (mapping_19fb0);
		mapping_19b70 = LPCValueFactory.CreateArray();
		mapping_19fb0 = LPCValueFactory.CreateMapping();
		mapping_19b70.AsArray.Add(LPCValueFactory.Create(2980));
		// Paired with the entry above at the same threshold and rate.
		if (ilevel > 20) {
			mapping_19b70.AsArray.Add(LPCValueFactory.Create((ilevel - 20) * 75));
		}
		else {
			mapping_19b70.AsArray.Add(LPCValueFactory.Create("?"));
		}
		mapping_19fb0.AsMapping.Add("level", LPCValueFactory.Create(21));
		mapping_19fb0.AsMapping.Add("prop", mapping_19b70);
		nested_19cd0.Add (mapping_19fb0);
		mapping_19b70 = LPCValueFactory.CreateArray();
		mapping_19fb0 = LPCValueFactory.CreateMapping();
		mapping_19b70.AsArray.Add(LPCValueFactory.Create(2979));
		// Steepest tier in this method: 150 per level above 25, so ilevel 27 gives 300 here while
		// the level-21 entries for the same ilevel give (27-20)*75=525.
		if (ilevel > 25) {
			mapping_19b70.AsArray.Add(LPCValueFactory.Create((ilevel - 25) * 150));
		}
		else {
			mapping_19b70.AsArray.Add(LPCValueFactory.Create("?"));
		}
		mapping_19fb0.AsMapping.Add("level", LPCValueFactory.Create(26));
		mapping_19fb0.AsMapping.Add("prop", mapping_19b70);
		nested_19cd0.Add (mapping_19fb0);
		mapping_19b70 = LPCValueFactory.CreateArray();
		mapping_19fb0 = LPCValueFactory.CreateMapping();
		mapping_19b70.AsArray.Add(LPCValueFactory.Create(2981));
		if (ilevel > 25) {
			mapping_19b70.AsArray.Add(LPCValueFactory.Create((ilevel - 25) * 150));
		}
		else {
			mapping_19b70.AsArray.Add(LPCValueFactory.Create("?"));
		}
		mapping_19fb0.AsMapping.Add("level", LPCValueFactory.Create(26));
		mapping_19fb0.AsMapping.Add("prop", mapping_19b70);
		nested_19cd0.Add (mapping_19fb0);
		mapping_19b70 = LPCValueFactory.CreateArray();
		mapping_19fb0 = LPCValueFactory.CreateMapping();
		// Last entry repeats the level-10 triple at level 30; no scaled tier starts above 25, and
		// the scaled values keep growing with ilevel without a cap.
		mapping_19b70.AsArray.Add(LPCValueFactory.Create(639));
		mapping_19b70.AsArray.Add(LPCValueFactory.Create(1));
		mapping_19b70.AsArray.Add(LPCValueFactory.Create(20429));
		mapping_19fb0.AsMapping.Add("level", LPCValueFactory.Create(30));
		mapping_19fb0.AsMapping.Add("prop", mapping_19b70);
		nested_19cd0.Add (mapping_19fb0);

		// ilevel is only read, never stored, so two calls with the same ilevel build tables with
		// equal content.
		return mapping_19cd0;

	}
	/// <summary>
	/// Same shape, thresholds and formulas as CALC_BOOK_KEZS_PROP, entry for entry; only the last
	/// numbers of the fixed triples differ (20502 at levels 10 and 30, 20500 at level 20). The two
	/// methods share no code, so a change meant for both must be made in both.
	/// </summary>
	private static object CALC_BOOK_LLYWB_PROP (int ilevel){
		LPCValue mapping_19830 = LPCValueFactory.CreateArray();
		LPCArray nested_19830 = mapping_19830.AsArray;
		LPCValue mapping_19f20 = LPCValueFactory.CreateArray();
		LPCValue mapping_198b0 = LPCValueFactory.CreateMapping();
		mapping_19f20.AsArray.Add(LPCValueFactory.Create(25));
		// ilevel 5 gives 5*30=150 here, the same as in the method above.
		if (ilevel > 0) {
			mapping_19f20.AsArray.Add(LPCValueFactory.Create(ilevel * 30));
		}
		else {
			mapping_19f20.AsArray.Add(LPCValueFactory.Create("?"));
		}
		mapping_198b0.AsMapping.Add("level", LPCValueFactory.Create(1));
		mapping_198b0.AsMapping.Add("prop", mapping_19f20);
		nested_19830.Add (mapping_198b0);
		mapping_19f20 = LPCValueFactory.CreateArray();
		mapping_198b0 = LPCValueFactory.CreateMapping();
		mapping_19f20.AsArray.Add(LPCValueFactory.Create(26));
		if (ilevel > 0) {
			mapping_19f20.AsArray.Add(LPCValueFactory.Create(ilevel * 30));
		}
		else {
			mapping_19f20.AsArray.Add(LPCValueFactory.Create("?"));
		}
		mapping_198b0.AsMapping.Add("level", LPCValueFactory.Create(1));
		mapping_198b0.AsMapping.Add("prop", mapping_19f20);
		nested_19830.Add (mapping_198b0);
		mapping_19f20 = LPCValueFactory.CreateArray();
		mapping_198b0 = LPCValueFactory.CreateMapping();
		mapping_19f20.AsArray.Add(LPCValueFactory.Create(639));
		mapping_19f20.AsArray.Add(LPCValueFactory.Create(1));
		// Unlike the scaled entries, this prop has three elements and never holds "?".
		mapping_19f20.AsArray.Add(LPCValueFactory.Create(20502));
		mapping_198b0.AsMapping.Add("level", LPCValueFactory.Create(10));
		mapping_198b0.AsMapping.Add("prop", mapping_19f20);
		nested_19830.Add (mapping_198b0);
		mapping_19f20 = LPCValueFactory.CreateArray();
		mapping_198b0 = LPCValueFactory.CreateMapping();
		mapping_19f20.AsArray.Add(LPCValueFactory.Create(10));
		// With ilevel exactly 10 this test fails and "?" is stored; ilevel 14 gives
		// (14-10)*30=120.
		if (ilevel > 10) {
			mapping_19f20.AsArray.Add(LPCValueFactory.Create((ilevel - 10) * 30));
		}
		else {
			mapping_19f20.AsArray.Add(LPCValueFactory.Create("?"));
		}
		mapping_198b0.AsMapping.Add("level", LPCValueFactory.Create(11));
		mapping_198b0.AsMapping.Add("prop", mapping_19f20);
		nested_19830.Add (mapping_198b0);
		mapping_19f20 = LPCValueFactory.CreateArray();
		mapping_198b0 = LPCValueFactory.CreateMapping();
		mapping_19f20.AsArray.Add(LPCValueFactory.Create(2768));
		if (ilevel > 10) {
			mapping_19f20.AsArray.Add(LPCValueFactory.Create((ilevel - 10) * 30));
		}
		else {
			mapping_19f20.AsArray.Add(LPCValueFactory.Create("?"));
		}
		mapping_198b0.AsMapping.Add("level", LPCValueFactory.Create(11));
		mapping_198b0.AsMapping.Add("prop", mapping_19f20);
		nested_19830.Add (mapping_198b0);
		mapping_19f20 = LPCValueFactory.CreateArray();
		mapping_198b0 = LPCValueFactory.CreateMapping();
		mapping_19f20.AsArray.Add(LPCValueFactory.Create(639));
		mapping_19f20.AsArray.Add(LPCValueFactory.Create(1));
		// This level-20 triple ends in 20500, while the triples at levels 10 and 30 end in 20502.
		mapping_19f20.AsArray.Add(LPCValueFactory.Create(20500));
		mapping_198b0.AsMapping.Add("level", LPCValueFactory.Create(20));
		mapping_198b0.AsMapping.Add("prop", mapping_19f20);
		nested_19830.Add (mapping_198b0);
		mapping_19f20 = LPCValueFactory.CreateArray();
		mapping_198b0 = LPCValueFactory.CreateMapping();
		mapping_19f20.AsArray.Add(LPCValueFactory.Create(2978));
		// Example: ilevel 22 gives (22-20)*75=150 for both level-21 entries.
		if (ilevel > 20) {
			mapping_19f20.AsArray.Add(LPCValueFactory.Create((ilevel - 20) * 75));
		}
		else {
			mapping_19f20.AsArray.Add(LPCValueFactory.Create("?"));
		}
		mapping_198b0.AsMapping.Add("level", LPCValueFactory.Create(21));
		mapping_198b0.AsMapping.Add("prop", mapping_19f20);
		nested_19830.Add (mapping_198b0);
		mapping_19f20 = LPCValueFactory.CreateArray();
		mapping_198b0 = LPCValueFactory.CreateMapping();
		mapping_19f20.AsArray.Add(LPCValueFactory.Create(2980));
		if (ilevel > 20) {
			mapping_19f20.AsArray.Add(LPCValueFactory.Create((ilevel - 20) * 75));
		}
		else {
			mapping_19f20.AsArray.Add(LPCValueFactory.Create("?"));
		}
		mapping_198b0.AsMapping.Add("level", LPCValueFactory.Create(21));
		mapping_198b0.AsMapping.Add("prop", mapping_19f20);
		nested_19830.Add (mapping_198b0);
		mapping_19f20 = LPCValueFactory.CreateArray();
		mapping_198b0 = LPCValueFactory.CreateMapping();
		mapping_19f20.AsArray.Add(LPCValueFactory.Create(2979));
		// Example: ilevel 30 gives (30-25)*150=750 for both level-26 entries.
		if (ilevel > 25) {
			mapping_19f20.AsArray.Add(LPCValueFactory.Create((ilevel - 25) * 150));
		}
		else {
			mapping_19f20.AsArray.Add(LPCValueFactory.Create("?"));
		}
		mapping_198b0.AsMapping.Add("level", LPCValueFactory.Create(26));
		mapping_198b0.AsMapping.Add("prop", mapping_19f20);
		nested_19830.Add (mapping_198b0);
		mapping_19f20 = LPCValueFactory.CreateArray();
		mapping_198b0 = LPCValueFactory.CreateMapping();
		mapping_19f20.AsArray.Add(LPCValueFactory.Create(2981));
		if (ilevel > 25) {
			mapping_19f20.AsArray.Add(LPCValueFactory.Create((ilevel - 25) * 150));
		}
		else {
			mapping_19f20.AsArray.Add(LPCValueFactory.Create("?"));
		}
		mapping_198b0.AsMapping.Add("level", LPCValueFactory.Create(26));
		mapping_198b0.AsMapping.Add("prop", mapping_19f20);
		nested_19830.Add (mapping_198b0);
		mapping_19f20 = LPCValueFactory.CreateArray();
		mapping_198b0 = LPCValueFactory.CreateMapping();
		mapping_19f20.AsArray.Add(LPCValueFactory.Create(639));
		mapping_19f20.AsArray.Add(LPCValueFactory.Create(1));
		// Closing entry repeats the level-10 triple, so the table both starts its fixed entries
		// and ends with the same numbers.
		mapping_19f20.AsArray.Add(LPCValueFactory.Create(20502));
		mapping_198b0.AsMapping.Add("level", LPCValueFactory.Create(30));
		mapping_198b0.AsMapping.Add("prop", mapping_19f20);
		nested_19830.Add (mapping_198b0);

		return mapping_19830;

	}
	/// <summary>
	/// Extends the same pattern to 15 entries up to level 40 with different rates: 40 per level for
	/// the level-1 and level-11 tiers, 75 for level 21, 100 for level 26, and a level-31 tier of
	/// three entries at 100 per level above 30. Fixed entries here are two-element pairs rather
	/// than triples. Example with ilevel 32: level-1 entries 1280, level-11 entries 880, level-21
	/// entries 900, level-26 entries 700 and level-31 entries 200.
	/// </summary>
	private static object CALC_BOOK_PONAPE_SCRIPTURE (int ilevel){
		LPCValue mapping_19860 = LPCValueFactory.CreateArray();
		LPCArray nested_19860 = mapping_19860.AsArray;
		LPCValue mapping_19a80 = LPCValueFactory.CreateArray();
		LPCValue mapping_19930 = LPCValueFactory.CreateMapping();
		mapping_19a80.AsArray.Add(LPCValueFactory.Create(25));
		// ilevel 1 yields 40 here, against 30 in the other two methods.
		if (ilevel > 0) {
			mapping_19a80.AsArray.Add(LPCValueFactory.Create(ilevel * 40));
		}
		else {
			mapping_19a80.AsArray.Add(LPCValueFactory.Create("?"));
		}
		mapping_19930.AsMapping.Add("level", LPCValueFactory.Create(1));
		mapping_19930.AsMapping.Add("prop", mapping_19a80);
		nested_19860.Add (mapping_19930);
		mapping_19a80 = LPCValueFactory.CreateArray();
		mapping_19930 = LPCValueFactory.CreateMapping();
		mapping_19a80.AsArray.Add(LPCValueFactory.Create(26));
		if (ilevel > 0) {
			mapping_19a80.AsArray.Add(LPCValueFactory.Create(ilevel * 40));
		}
		else {
			mapping_19a80.AsArray.Add(LPCValueFactory.Create("?"));
		}
		mapping_19930.AsMapping.Add("level", LPCValueFactory.Create(1));
		mapping_19930.AsMapping.Add("prop", mapping_19a80);
		nested_19860.Add (mapping_19930);
		mapping_19a80 = LPCValueFactory.CreateArray();
		mapping_19930 = LPCValueFactory.CreateMapping();
		// Fixed pair with no ilevel term; the same pair returns at level 30, and the level-20 pair
		// returns at level 40.
		mapping_19a80.AsArray.Add(LPCValueFactory.Create(4016));
		mapping_19a80.AsArray.Add(LPCValueFactory.Create(1));
		mapping_19930.AsMapping.Add("level", LPCValueFactory.Create(10));
		mapping_19930.AsMapping.Add("prop", mapping_19a80);
		nested_19860.Add (mapping_19930);
		mapping_19a80 = LPCValueFactory.CreateArray();
		mapping_19930 = LPCValueFactory.CreateMapping();
		mapping_19a80.AsArray.Add(LPCValueFactory.Create(10));
		// ilevel 12 gives (12-10)*40=80; ilevel 10 or below gives "?".
		if (ilevel > 10) {
			mapping_19a80.AsArray.Add(LPCValueFactory.Create((ilevel - 10) * 40));
		}
		else {
			mapping_19a80.AsArray.Add(LPCValueFactory.Create("?"));
		}
		mapping_19930.AsMapping.Add("level", LPCValueFactory.Create(11));
		mapping_19930.AsMapping.Add("prop", mapping_19a80);
		nested_19860.Add (mapping_19930);
		mapping_19a80 = LPCValueFactory.CreateArray();
		mapping_19930 = LPCValueFactory.CreateMapping();
		mapping_19a80.AsArray.Add(LPCValueFactory.Create(2768));
		// Shares the leading number 2768 with the level-11 entries of the other two methods, but
		// scales by 40 instead of 30.
		if (ilevel > 10) {
			mapping_19a80.AsArray.Add(LPCValueFactory.Create((ilevel - 10) * 40));
		}
		else {
			mapping_19a80.AsArray.Add(LPCValueFactory.Create("?"));
		}
		mapping_19930.AsMapping.Add("level", LPCValueFactory.Create(11));
		mapping_19930.AsMapping.Add("prop", mapping_19a80);
		nested_19860.Add (mapping_19930);
		mapping_19a80 = LPCValueFactory.CreateArray();
		mapping_19930 = LPCValueFactory.CreateMapping();
		mapping_19a80.AsArray.Add(LPCValueFactory.Create(4021));
		mapping_19a80.AsArray.Add(LPCValueFactory.Create(1));
		mapping_19930.AsMapping.Add("level", LPCValueFactory.Create(20));
		mapping_19930.AsMapping.Add("prop", mapping_19a80);
		nested_19860.Add (mapping_19930);
		mapping_19a80 = LPCValueFactory.CreateArray();
		mapping_19930 = LPCValueFactory.CreateMapping();
		mapping_19a80.AsArray.Add(LPCValueFactory.Create(2978));
		if (ilevel > 20) {
			mapping_19a80.AsArray.Add(LPCValueFactory.Create((ilevel - 20) * 75));
		}
		else {
			mapping_19a80.AsArray.Add(LPCValueFactory.Create("?"));
		}
		mapping_19930.AsMapping.Add("level", LPCValueFactory.Create(21));
		mapping_19930.AsMapping.Add("prop", mapping_19a80);
		nested_19860.Add (mapping_19930);
		mapping_19a80 = LPCValueFactory.CreateArray();
		mapping_19930 = LPCValueFactory.CreateMapping();
		mapping_19a80.AsArray.Add(LPCValueFactory.Create(2980));
		// The level-21 rate of 75 is the same in all three methods.
		if (ilevel > 20) {
			mapping_19a80.AsArray.Add(LPCValueFactory.Create((ilevel - 20) * 75));
		}
		else {
			mapping_19a80.AsArray.Add(LPCValueFactory.Create("?"));
		}
		mapping_19930.AsMapping.Add("level", LPCValueFactory.Create(21));
		mapping_19930.AsMapping.Add("prop", mapping_19a80);
		nested_19860.Add (mapping_19930);
		mapping_19a80 = LPCValueFactory.CreateArray();
		mapping_19930 = LPCValueFactory.CreateMapping();
		mapping_19a80.AsArray.Add(LPCValueFactory.Create(2979));
		// Rate here is 100 per level above 25, lower than the 150 used by the other two methods;
		// ilevel 26 gives 100.
		if (ilevel > 25) {
			mapping_19a80.AsArray.Add(LPCValueFactory.Create((ilevel - 25) * 100));
		}
		else {
			mapping_19a80.AsArray.Add(LPCValueFactory.Create("?"));
		}
		mapping_19930.AsMapping.Add("level", LPCValueFactory.Create(26));
		mapping_19930.AsMapping.Add("prop", mapping_19a80);
		nested_19860.Add (mapping_19930);
		mapping_19a80 = LPCValueFactory.CreateArray();
		mapping_19930 = LPCValueFactory.CreateMapping();
		mapping_19a80.AsArray.Add(LPCValueFactory.Create(2981));
		if (ilevel > 25) {
			mapping_19a80.AsArray.Add(LPCValueFactory.Create((ilevel - 25) * 100));
		}
		else {
			mapping_19a80.AsArray.Add(LPCValueFactory.Create("?"));
		}
		mapping_19930.AsMapping.Add("level", LPCValueFactory.Create(26));
		mapping_19930.AsMapping.Add("prop", mapping_19a80);
		nested_19860.Add (mapping_19930);
		mapping_19a80 = LPCValueFactory.CreateArray();
		mapping_19930 = LPCValueFactory.CreateMapping();
		mapping_19a80.AsArray.Add(LPCValueFactory.Create(4016));
		mapping_19a80.AsArray.Add(LPCValueFactory.Create(1));
		mapping_19930.AsMapping.Add("level", LPCValueFactory.Create(30));
		mapping_19930.AsMapping.Add("prop", mapping_19a80);
		nested_19860.Add (mapping_19930);
		mapping_19a80 = LPCValueFactory.CreateArray();
		mapping_19930 = LPCValueFactory.CreateMapping();
		// Level-31 tier: three entries share this threshold and formula and differ only in their
		// leading number; all three hold "?" until ilevel reaches 31.
		mapping_19a80.AsArray.Add(LPCValueFactory.Create(3));
		if (ilevel > 30) {
			mapping_19a80.AsArray.Add(LPCValueFactory.Create((ilevel - 30) * 100));
		}
		else {
			mapping_19a80.AsArray.Add(LPCValueFactory.Create("?"));
		}
		mapping_19930.AsMapping.Add("level", LPCValueFactory.Create(31));
		mapping_19930.AsMapping.Add("prop", mapping_19a80);
		nested_19860.Add (mapping_19930);
		mapping_19a80 = LPCValueFactory.CreateArray();
		mapping_19930 = LPCValueFactory.CreateMapping();
		mapping_19a80.AsArray.Add(LPCValueFactory.Create(2767));
		// ilevel 35 gives (35-30)*100=500 for each of the three level-31 entries.
		if (ilevel > 30) {
			mapping_19a80.AsArray.Add(LPCValueFactory.Create((ilevel - 30) * 100));
		}
		else {
			mapping_19a80.AsArray.Add(LPCValueFactory.Create("?"));
		}
		mapping_19930.AsMapping.Add("level", LPCValueFactory.Create(31));
		mapping_19930.AsMapping.Add("prop", mapping_19a80);
		nested_19860.Add (mapping_19930);
		mapping_19a80 = LPCValueFactory.CreateArray();
		mapping_19930 = LPCValueFactory.CreateMapping();
		mapping_19a80.AsArray.Add(LPCValueFactory.Create(4));
		if (ilevel > 30) {
			mapping_19a80.AsArray.Add(LPCValueFactory.Create((ilevel - 30) * 100));
		}
		else {
			mapping_19a80.AsArray.Add(LPCValueFactory.Create("?"));
		}
		mapping_19930.AsMapping.Add("level", LPCValueFactory.Create(31));
		mapping_19930.AsMapping.Add("prop", mapping_19a80);
		nested_19860.Add (mapping_19930);
		mapping_19a80 = LPCValueFactory.CreateArray();
		mapping_19930 = LPCValueFactory.CreateMapping();
		// Closing entry at level 40 has no ilevel term, so an ilevel above 30 changes only the
		// scaled entries before it.
		mapping_19a80.AsArray.Add(LPCValueFactory.Create(4021));
		mapping_19a80.AsArray.Add(LPCValueFactory.Create(1));
		mapping_19930.AsMapping.Add("level", LPCValueFactory.Create(40));
		mapping_19930.AsMapping.Add("prop", mapping_19a80);
		nested_19860.Add (mapping_19930);

		// Always returned with 15 entries; only the second elements of the scaled props vary,
		// between ints and "?".
		return mapping_19860;

	}
}
