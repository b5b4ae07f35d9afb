/*
 * Builds LPC arrays that describe the prop bonuses two skills grant at a given skill_level: first
 * one entry per prop that already has a value, then preview entries for coming upgrades. Each
 * entry is a mapping whose "prop" is a two-element array [prop id, value] and whose "level" is a
 * skill level. Both methods follow one pattern: a first table, indexed by a rounding of
 * skill_level, gives the current value, and a second table gives the rise at that prop's next
 * step. For most props, only the step that comes soonest (min_level) is kept as a preview. The
 * last two props always add their next step, and all previews are appended after the current
 * entries, sorted by level.
 */
using Logic.LPC;
using System;
using System.Collections.Generic;
public partial class ScriptM{
/// <summary>
/// For the evil-source skill: the fixed "level" on each current entry equals the first skill_level
/// at which that prop's value turns nonzero (2775 at 1, 2981 at 2, 26 at 3, and so on). Inputs 0 to
/// 50 keep every table index in range. At 51, tmp_level for prop 2775 is 56, and (56+4)/5=12 runs
/// past its 12-entry table, so the lookup throws IndexOutOfRangeException.
/// </summary>
static private object EX_SKILLS_PROP_EVIL_SOURCE(int skill_level){
// int.MaxValue means no preview candidate has been found yet; the check before the final sort
// relies on it.
int min_level=int.MaxValue;
// Holds the preview levels that are actually emitted; props_ht may also keep entries for
// candidates that a sooner step later beat, and those are never read.
List<int> props_level=new List<int>();
Dictionary<int,LPCValue> props_ht=new Dictionary<int,LPCValue>();
LPCValue props_ob=LPCValueFactory.CreateArray();
LPCValue prop_ob;
LPCValue dat_ob;
// (skill_level+4)/5 rounds up to the next multiple of 5: skill 0 gives index 0 (value 0, skipped),
// skill 1..5 gives 200 and skill 7 gives index 2, so 400.
int prop_value=(new int[]{0,200,400,700,1000,1500,2000,2750,3500,4500,5500,0})[(skill_level+4)/5];
if(prop_value>0){
dat_ob=LPCValueFactory.CreateArray();
dat_ob.AsArray.Add(LPCValueFactory.Create(2775));
dat_ob.AsArray.Add(LPCValueFactory.Create(prop_value));
prop_ob=LPCValueFactory.CreateMapping();
prop_ob.AsMapping.Add("prop",dat_ob);
prop_ob.AsMapping.Add("level",LPCValueFactory.Create(1));
props_ob.AsArray.Add(prop_ob);
}
// tmp_level is the skill level of this prop's next step, 1+5k; for skill 7, k=2 and tmp_level=11.
int tmp_level=1+(skill_level+4)/5*5;
// Each entry of this table is the difference between consecutive entries of the first table, so
// the preview shows the rise, not the total: at tmp_level 11 the index is 3 and the value 300
// equals 700-400.
prop_value=(new int[]{0,200,200,300,300,500,500,750,750,1000,1000,0})[(tmp_level+4)/5];
// The cap 46 is the last step with a positive rise. Strict < keeps the earlier prop if two
// candidates ever tie.
if(tmp_level<=46&&tmp_level<min_level&&prop_value>0){
min_level=tmp_level;
dat_ob=LPCValueFactory.CreateArray();
dat_ob.AsArray.Add(LPCValueFactory.Create(2775));
dat_ob.AsArray.Add(LPCValueFactory.Create(prop_value));
prop_ob=LPCValueFactory.CreateMapping();
prop_ob.AsMapping.Add("prop",dat_ob);
prop_ob.AsMapping.Add("level",LPCValueFactory.Create(tmp_level));
props_ht.Add(tmp_level,prop_ob);
}
// Ten-level steps starting at skill 2: skill 2..11 gives index 1 and skill 22..31 gives index 3.
// Equal neighbours such as 200,200 mean some steps give no rise.
prop_value=(new int[]{0,200,200,700,1450,1450})[(skill_level+18)/10-1];
if(prop_value>0){
dat_ob=LPCValueFactory.CreateArray();
dat_ob.AsArray.Add(LPCValueFactory.Create(2981));
dat_ob.AsArray.Add(LPCValueFactory.Create(prop_value));
prop_ob=LPCValueFactory.CreateMapping();
prop_ob.AsMapping.Add("prop",dat_ob);
prop_ob.AsMapping.Add("level",LPCValueFactory.Create(2));
props_ob.AsArray.Add(prop_ob);
}
// These tables list only the next level where the value actually rises, skipping the flat steps:
// from skill 2..11 the next rise is at 22, worth 500 (700-200). Indexes 4 and 5 give level 0 and
// value 0, which the prop_value>0 test rejects.
tmp_level=(new int[]{2,22,22,32,0,0})[(skill_level+18)/10-1];
prop_value=(new int[]{200,500,500,750,0,0})[(skill_level+18)/10-1];
if(tmp_level<=32&&tmp_level<min_level&&prop_value>0){
min_level=tmp_level;
dat_ob=LPCValueFactory.CreateArray();
dat_ob.AsArray.Add(LPCValueFactory.Create(2981));
dat_ob.AsArray.Add(LPCValueFactory.Create(prop_value));
prop_ob=LPCValueFactory.CreateMapping();
prop_ob.AsMapping.Add("prop",dat_ob);
prop_ob.AsMapping.Add("level",LPCValueFactory.Create(tmp_level));
props_ht.Add(tmp_level,prop_ob);
}
// The +2 offset shifts the five-level steps so that this prop starts at skill 3 and its next steps
// fall on 3+5k.
prop_value=(new int[]{0,200,400,700,1000,1500,2000,2750,3500,4500,5500,0})[(skill_level+2)/5];
if(prop_value>0){
dat_ob=LPCValueFactory.CreateArray();
dat_ob.AsArray.Add(LPCValueFactory.Create(26));
dat_ob.AsArray.Add(LPCValueFactory.Create(prop_value));
prop_ob=LPCValueFactory.CreateMapping();
prop_ob.AsMapping.Add("prop",dat_ob);
prop_ob.AsMapping.Add("level",LPCValueFactory.Create(3));
props_ob.AsArray.Add(prop_ob);
}
tmp_level=3+(skill_level+2)/5*5;
prop_value=(new int[]{0,200,200,300,300,500,500,750,750,1000,1000,0})[(tmp_level+2)/5];
if(tmp_level<=48&&tmp_level<min_level&&prop_value>0){
min_level=tmp_level;
dat_ob=LPCValueFactory.CreateArray();
dat_ob.AsArray.Add(LPCValueFactory.Create(26));
dat_ob.AsArray.Add(LPCValueFactory.Create(prop_value));
prop_ob=LPCValueFactory.CreateMapping();
prop_ob.AsMapping.Add("prop",dat_ob);
prop_ob.AsMapping.Add("level",LPCValueFactory.Create(tmp_level));
props_ht.Add(tmp_level,prop_ob);
}
// Ten-level steps starting at skill 4, with totals 200 through 2750.
prop_value=(new int[]{0,200,500,1000,1750,2750,0})[(skill_level+6)/10];
if(prop_value>0){
dat_ob=LPCValueFactory.CreateArray();
dat_ob.AsArray.Add(LPCValueFactory.Create(10));
dat_ob.AsArray.Add(LPCValueFactory.Create(prop_value));
prop_ob=LPCValueFactory.CreateMapping();
prop_ob.AsMapping.Add("prop",dat_ob);
prop_ob.AsMapping.Add("level",LPCValueFactory.Create(4));
props_ob.AsArray.Add(prop_ob);
}
// Next step at 4+10k; (tmp_level+6)/10 is k+1, which selects the rise from the second table, for
// example 10 gives 300 (500-200).
tmp_level=4+(skill_level+6)/10*10;
prop_value=(new int[]{0,200,300,500,750,1000,0})[(tmp_level+6)/10];
if(tmp_level<=44&&tmp_level<min_level&&prop_value>0){
min_level=tmp_level;
dat_ob=LPCValueFactory.CreateArray();
dat_ob.AsArray.Add(LPCValueFactory.Create(10));
dat_ob.AsArray.Add(LPCValueFactory.Create(prop_value));
prop_ob=LPCValueFactory.CreateMapping();
prop_ob.AsMapping.Add("prop",dat_ob);
prop_ob.AsMapping.Add("level",LPCValueFactory.Create(tmp_level));
props_ht.Add(tmp_level,prop_ob);
}
// Same layout as prop 2981, shifted to start at skill 7, with rises at 27 and 37.
prop_value=(new int[]{0,200,200,700,1450,1450})[(skill_level+13)/10-1];
if(prop_value>0){
dat_ob=LPCValueFactory.CreateArray();
dat_ob.AsArray.Add(LPCValueFactory.Create(2980));
dat_ob.AsArray.Add(LPCValueFactory.Create(prop_value));
prop_ob=LPCValueFactory.CreateMapping();
prop_ob.AsMapping.Add("prop",dat_ob);
prop_ob.AsMapping.Add("level",LPCValueFactory.Create(7));
props_ob.AsArray.Add(prop_ob);
}
tmp_level=(new int[]{7,27,27,37,0,0})[(skill_level+13)/10-1];
prop_value=(new int[]{200,500,500,750,0,0})[(skill_level+13)/10-1];
if(tmp_level<=37&&tmp_level<min_level&&prop_value>0){
min_level=tmp_level;
dat_ob=LPCValueFactory.CreateArray();
dat_ob.AsArray.Add(LPCValueFactory.Create(2980));
dat_ob.AsArray.Add(LPCValueFactory.Create(prop_value));
prop_ob=LPCValueFactory.CreateMapping();
prop_ob.AsMapping.Add("prop",dat_ob);
prop_ob.AsMapping.Add("level",LPCValueFactory.Create(tmp_level));
props_ht.Add(tmp_level,prop_ob);
}
prop_value=(new int[]{0,200,500,1000,1750,2750,0})[(skill_level+1)/10];
if(prop_value>0){
dat_ob=LPCValueFactory.CreateArray();
dat_ob.AsArray.Add(LPCValueFactory.Create(2768));
dat_ob.AsArray.Add(LPCValueFactory.Create(prop_value));
prop_ob=LPCValueFactory.CreateMapping();
prop_ob.AsMapping.Add("prop",dat_ob);
prop_ob.AsMapping.Add("level",LPCValueFactory.Create(9));
props_ob.AsArray.Add(prop_ob);
}
tmp_level=9+(skill_level+1)/10*10;
prop_value=(new int[]{0,200,300,500,750,1000,0})[(tmp_level+1)/10];
if(tmp_level<=49&&tmp_level<min_level&&prop_value>0){
min_level=tmp_level;
dat_ob=LPCValueFactory.CreateArray();
dat_ob.AsArray.Add(LPCValueFactory.Create(2768));
dat_ob.AsArray.Add(LPCValueFactory.Create(prop_value));
prop_ob=LPCValueFactory.CreateMapping();
prop_ob.AsMapping.Add("prop",dat_ob);
prop_ob.AsMapping.Add("level",LPCValueFactory.Create(tmp_level));
props_ht.Add(tmp_level,prop_ob);
}
// Thirty-level steps: skill 12..41 gives 300 and 42..71 gives 1300.
prop_value=(new int[]{0,300,1300,0})[(skill_level+18)/30];
if(prop_value>0){
dat_ob=LPCValueFactory.CreateArray();
dat_ob.AsArray.Add(LPCValueFactory.Create(2979));
dat_ob.AsArray.Add(LPCValueFactory.Create(prop_value));
prop_ob=LPCValueFactory.CreateMapping();
prop_ob.AsMapping.Add("prop",dat_ob);
prop_ob.AsMapping.Add("level",LPCValueFactory.Create(12));
props_ob.AsArray.Add(prop_ob);
}
tmp_level=12+(skill_level+18)/30*30;
// (tmp_level+30)/30 equals k+1 for tmp_level 12+30k, so 12 gives the 300 rise and 42 gives 1000
// (1300-300). The cap 42 blocks the 72 step, whose rise is 0.
prop_value=(new int[]{0,300,1000,0})[(tmp_level+30)/30];
if(tmp_level<=42&&tmp_level<min_level&&prop_value>0){
min_level=tmp_level;
dat_ob=LPCValueFactory.CreateArray();
dat_ob.AsArray.Add(LPCValueFactory.Create(2979));
dat_ob.AsArray.Add(LPCValueFactory.Create(prop_value));
prop_ob=LPCValueFactory.CreateMapping();
prop_ob.AsMapping.Add("prop",dat_ob);
prop_ob.AsMapping.Add("level",LPCValueFactory.Create(tmp_level));
props_ht.Add(tmp_level,prop_ob);
}
// Same thirty-level scheme as prop 2979, shifted to start at 17 with the next step at 47.
prop_value=(new int[]{0,300,1300,0})[(skill_level+13)/30];
if(prop_value>0){
dat_ob=LPCValueFactory.CreateArray();
dat_ob.AsArray.Add(LPCValueFactory.Create(2978));
dat_ob.AsArray.Add(LPCValueFactory.Create(prop_value));
prop_ob=LPCValueFactory.CreateMapping();
prop_ob.AsMapping.Add("prop",dat_ob);
prop_ob.AsMapping.Add("level",LPCValueFactory.Create(17));
props_ob.AsArray.Add(prop_ob);
}
tmp_level=17+(skill_level+13)/30*30;
prop_value=(new int[]{0,300,1000,0})[(tmp_level+30)/30];
if(tmp_level<=47&&tmp_level<min_level&&prop_value>0){
min_level=tmp_level;
dat_ob=LPCValueFactory.CreateArray();
dat_ob.AsArray.Add(LPCValueFactory.Create(2978));
dat_ob.AsArray.Add(LPCValueFactory.Create(prop_value));
prop_ob=LPCValueFactory.CreateMapping();
prop_ob.AsMapping.Add("prop",dat_ob);
prop_ob.AsMapping.Add("level",LPCValueFactory.Create(tmp_level));
props_ht.Add(tmp_level,prop_ob);
}
// Ten-level steps starting at skill 5.
prop_value=(new int[]{0,200,500,1000,1750,2750,0})[(skill_level+5)/10];
if(prop_value>0){
dat_ob=LPCValueFactory.CreateArray();
dat_ob.AsArray.Add(LPCValueFactory.Create(13));
dat_ob.AsArray.Add(LPCValueFactory.Create(prop_value));
prop_ob=LPCValueFactory.CreateMapping();
prop_ob.AsMapping.Add("prop",dat_ob);
prop_ob.AsMapping.Add("level",LPCValueFactory.Create(5));
props_ob.AsArray.Add(prop_ob);
}
tmp_level=5+(skill_level+5)/10*10;
prop_value=(new int[]{0,200,300,500,750,1000,0})[(tmp_level+5)/10];
// This prop skips the min_level contest; its next step is always previewed while it is at most 45,
// and its level goes straight into props_level.
if(tmp_level<=45&&prop_value>0){
dat_ob=LPCValueFactory.CreateArray();
dat_ob.AsArray.Add(LPCValueFactory.Create(13));
dat_ob.AsArray.Add(LPCValueFactory.Create(prop_value));
prop_ob=LPCValueFactory.CreateMapping();
prop_ob.AsMapping.Add("prop",dat_ob);
prop_ob.AsMapping.Add("level",LPCValueFactory.Create(tmp_level));
props_level.Add(tmp_level);
props_ht.Add(tmp_level,prop_ob);
}
prop_value=(new int[]{0,200,500,1000,1750,2750,0})[(skill_level)/10
];
if(prop_value>0){
dat_ob=LPCValueFactory.CreateArray();
dat_ob.AsArray.Add(LPCValueFactory.Create(2866));
dat_ob.AsArray.Add(LPCValueFactory.Create(prop_value));
prop_ob=LPCValueFactory.CreateMapping();
prop_ob.AsMapping.Add("prop",dat_ob);
prop_ob.AsMapping.Add("level",LPCValueFactory.Create(10));
props_ob.AsArray.Add(prop_ob);
}
// Next step is at the following multiple of 10: skill 0..9 gives 10 and skill 17 gives 20.
tmp_level=10+(skill_level)/10
*10;
prop_value=(new int[]{0,200,300,500,750,1000,0})[(tmp_level)/10
];
// There is no prop_value test, but tmp_level<=50 keeps the index at 5 or below, where every rise
// is positive.
if(tmp_level<=50){
dat_ob=LPCValueFactory.CreateArray();
dat_ob.AsArray.Add(LPCValueFactory.Create(2866));
dat_ob.AsArray.Add(LPCValueFactory.Create(prop_value));
prop_ob=LPCValueFactory.CreateMapping();
prop_ob.AsMapping.Add("prop",dat_ob);
prop_ob.AsMapping.Add("level",LPCValueFactory.Create(tmp_level));
props_level.Add(tmp_level);
props_ht.Add(tmp_level,prop_ob);
}
// Only the single soonest step among the contested props is emitted; when none qualifies, nothing
// is added.
if(min_level!=int.MaxValue){
props_level.Add(min_level);
}
// Sorting orders the previews by level; the current entries stay ahead of them in prop order. For
// skill 0 no prop has a value yet, and the result is the previews at levels 1 (2775, +200), 5 (13,
// +200) and 10 (2866, +200).
props_level.Sort();
for(int i=0;i<
props_level.Count;i++
){
// Each level in props_level was added to props_ht together with it, so this lookup finds its
// entry.
props_ob.AsArray.Add(props_ht[props_level[i]]);
}
return props_ob;
}
/// <summary>
/// For the fight-will skill, with nine props and the same current-plus-preview layout. Inputs 0 to
/// 30 keep every index in range. At 31, prop 13's next step is 36, and (36+4)/5=8 passes its
/// 8-entry table.
/// </summary>
static private object EX_SKILLS_PROP_FIGHT_WILL(int skill_level){
int min_level=int.MaxValue;
List<int> props_level=new List<int>();
Dictionary<int,LPCValue> props_ht=new Dictionary<int,LPCValue>();
LPCValue props_ob=LPCValueFactory.CreateArray();
LPCValue prop_ob;
LPCValue dat_ob;
// Same five-level rounding as the first method, but with 8-entry tables, so values stop at 2000.
int prop_value=(new int[]{0,200,400,700,1000,1500,2000,0})[(skill_level+4)/5];
if(prop_value>0){
dat_ob=LPCValueFactory.CreateArray();
dat_ob.AsArray.Add(LPCValueFactory.Create(13));
dat_ob.AsArray.Add(LPCValueFactory.Create(prop_value));
prop_ob=LPCValueFactory.CreateMapping();
prop_ob.AsMapping.Add("prop",dat_ob);
prop_ob.AsMapping.Add("level",LPCValueFactory.Create(1));
props_ob.AsArray.Add(prop_ob);
}
int tmp_level=1+(skill_level+4)/5*5;
prop_value=(new int[]{0,200,200,300,300,500,500,0})[(tmp_level+4)/5];
if(tmp_level<=26&&tmp_level<min_level&&prop_value>0){
min_level=tmp_level;
dat_ob=LPCValueFactory.CreateArray();
dat_ob.AsArray.Add(LPCValueFactory.Create(13));
dat_ob.AsArray.Add(LPCValueFactory.Create(prop_value));
prop_ob=LPCValueFactory.CreateMapping();
prop_ob.AsMapping.Add("prop",dat_ob);
prop_ob.AsMapping.Add("level",LPCValueFactory.Create(tmp_level));
props_ht.Add(tmp_level,prop_ob);
}
// One 200 step, held from skill 2 through 31 (index 1); index 2 and above give 0.
prop_value=(new int[]{0,200,0})[(skill_level+28)/30];
if(prop_value>0){
dat_ob=LPCValueFactory.CreateArray();
dat_ob.AsArray.Add(LPCValueFactory.Create(2993));
dat_ob.AsArray.Add(LPCValueFactory.Create(prop_value));
prop_ob=LPCValueFactory.CreateMapping();
prop_ob.AsMapping.Add("prop",dat_ob);
prop_ob.AsMapping.Add("level",LPCValueFactory.Create(2));
props_ob.AsArray.Add(prop_ob);
}
tmp_level=2+(skill_level+28)/30*30;
prop_value=(new int[]{0,200,0})[(tmp_level+30)/30];
// The cap of 2 means this prop is previewed only before it unlocks, that is for skill 0 and 1.
if(tmp_level<=2&&tmp_level<min_level&&prop_value>0){
min_level=tmp_level;
dat_ob=LPCValueFactory.CreateArray();
dat_ob.AsArray.Add(LPCValueFactory.Create(2993));
dat_ob.AsArray.Add(LPCValueFactory.Create(prop_value));
prop_ob=LPCValueFactory.CreateMapping();
prop_ob.AsMapping.Add("prop",dat_ob);
prop_ob.AsMapping.Add("level",LPCValueFactory.Create(tmp_level));
props_ht.Add(tmp_level,prop_ob);
}
// kind counts how many of the thresholds 3, 9, 13, 19, 23, 27 and 29 skill_level has reached;
// skill 10 gives kind 2, so value 200.
int kind=0;
if(skill_level>=3){
kind=1;
}
if(skill_level>=9){
kind=2;
}
if(skill_level>=13){
kind=3;
}
if(skill_level>=19){
kind=4;
}
if(skill_level>=23){
kind=5;
}
if(skill_level>=27){
kind=6;
}
if(skill_level>=29){
kind=7;
}
prop_value=(new int[]{0,100,200,400,600,1000,1400,1800,0})[kind];
if(prop_value>0){
dat_ob=LPCValueFactory.CreateArray();
dat_ob.AsArray.Add(LPCValueFactory.Create(26));
dat_ob.AsArray.Add(LPCValueFactory.Create(prop_value));
prop_ob=LPCValueFactory.CreateMapping();
prop_ob.AsMapping.Add("prop",dat_ob);
prop_ob.AsMapping.Add("level",LPCValueFactory.Create(3));
props_ob.AsArray.Add(prop_ob);
}
// The descending overrides leave tmp_level at the smallest threshold above skill_level: skill 10
// gives 13. At 29 or above it stays 30, which fails the <=29 cap.
tmp_level=30;
if(skill_level<29){
tmp_level=29;
}
if(skill_level<27){
tmp_level=27;
}
if(skill_level<23){
tmp_level=23;
}
if(skill_level<19){
tmp_level=19;
}
if(skill_level<13){
tmp_level=13;
}
if(skill_level<9){
tmp_level=9;
}
if(skill_level<3){
tmp_level=3;
}
// kind+1 selects the rise at the next threshold: kind 2 gives 200, equal to 400-200.
prop_value=(new int[]{0,100,100,200,200,400,400,400,0})[kind+1];
if(tmp_level<=29&&tmp_level<min_level&&prop_value>0){
min_level=tmp_level;
dat_ob=LPCValueFactory.CreateArray();
dat_ob.AsArray.Add(LPCValueFactory.Create(26));
dat_ob.AsArray.Add(LPCValueFactory.Create(prop_value));
prop_ob=LPCValueFactory.CreateMapping();
prop_ob.AsMapping.Add("prop",dat_ob);
prop_ob.AsMapping.Add("level",LPCValueFactory.Create(tmp_level));
props_ht.Add(tmp_level,prop_ob);
}
// Same staircase for prop 25 with thresholds 4, 8, 14, 18, 22, 24 and 28.
kind=0;
if(skill_level>=4){
kind=1;
}
if(skill_level>=8){
kind=2;
}
if(skill_level>=14){
kind=3;
}
if(skill_level>=18){
kind=4;
}
if(skill_level>=22){
kind=5;
}
if(skill_level>=24){
kind=6;
}
if(skill_level>=28){
kind=7;
}
prop_value=(new int[]{0,100,200,400,600,1000,1400,1800,0})[kind];
if(prop_value>0){
dat_ob=LPCValueFactory.CreateArray();
dat_ob.AsArray.Add(LPCValueFactory.Create(25));
dat_ob.AsArray.Add(LPCValueFactory.Create(prop_value));
prop_ob=LPCValueFactory.CreateMapping();
prop_ob.AsMapping.Add("prop",dat_ob);
prop_ob.AsMapping.Add("level",LPCValueFactory.Create(4));
props_ob.AsArray.Add(prop_ob);
}
// Smallest threshold of prop 25 above skill_level; skill 10 gives 14.
tmp_level=30;
if(skill_level<28){
tmp_level=28;
}
if(skill_level<24){
tmp_level=24;
}
if(skill_level<22){
tmp_level=22;
}
if(skill_level<18){
tmp_level=18;
}
if(skill_level<14){
tmp_level=14;
}
if(skill_level<8){
tmp_level=8;
}
if(skill_level<4){
tmp_level=4;
}
prop_value=(new int[]{0,100,100,200,200,400,400,400,0})[kind+1];
if(tmp_level<=28&&tmp_level<min_level&&prop_value>0){
min_level=tmp_level;
dat_ob=LPCValueFactory.CreateArray();
dat_ob.AsArray.Add(LPCValueFactory.Create(25));
dat_ob.AsArray.Add(LPCValueFactory.Create(prop_value));
prop_ob=LPCValueFactory.CreateMapping();
prop_ob.AsMapping.Add("prop",dat_ob);
prop_ob.AsMapping.Add("level",LPCValueFactory.Create(tmp_level));
props_ht.Add(tmp_level,prop_ob);
}
// One 200 step, held from skill 7 through 36; the preview appears only before skill 7.
prop_value=(new int[]{0,200,0})[(skill_level+23)/30];
if(prop_value>0){
dat_ob=LPCValueFactory.CreateArray();
dat_ob.AsArray.Add(LPCValueFactory.Create(2996));
dat_ob.AsArray.Add(LPCValueFactory.Create(prop_value));
prop_ob=LPCValueFactory.CreateMapping();
prop_ob.AsMapping.Add("prop",dat_ob);
prop_ob.AsMapping.Add("level",LPCValueFactory.Create(7));
props_ob.AsArray.Add(prop_ob);
}
tmp_level=7+(skill_level+23)/30*30;
prop_value=(new int[]{0,200,0})[(tmp_level+23)/30];
if(tmp_level<=7&&tmp_level<min_level&&prop_value>0){
min_level=tmp_level;
dat_ob=LPCValueFactory.CreateArray();
dat_ob.AsArray.Add(LPCValueFactory.Create(2996));
dat_ob.AsArray.Add(LPCValueFactory.Create(prop_value));
prop_ob=LPCValueFactory.CreateMapping();
prop_ob.AsMapping.Add("prop",dat_ob);
prop_ob.AsMapping.Add("level",LPCValueFactory.Create(tmp_level));
props_ht.Add(tmp_level,prop_ob);
}
// Twenty-level steps: skill 12..31 gives 200, and the preview at 12 appears only before unlock.
prop_value=(new int[]{0,200,0})[(skill_level+8)/20];
if(prop_value>0){
dat_ob=LPCValueFactory.CreateArray();
dat_ob.AsArray.Add(LPCValueFactory.Create(2994));
dat_ob.AsArray.Add(LPCValueFactory.Create(prop_value));
prop_ob=LPCValueFactory.CreateMapping();
prop_ob.AsMapping.Add("prop",dat_ob);
prop_ob.AsMapping.Add("level",LPCValueFactory.Create(12));
props_ob.AsArray.Add(prop_ob);
}
tmp_level=12+(skill_level+8)/20*20;
prop_value=(new int[]{0,200,0})[(tmp_level+8)/20];
if(tmp_level<=12&&tmp_level<min_level&&prop_value>0){
min_level=tmp_level;
dat_ob=LPCValueFactory.CreateArray();
dat_ob.AsArray.Add(LPCValueFactory.Create(2994));
dat_ob.AsArray.Add(LPCValueFactory.Create(prop_value));
prop_ob=LPCValueFactory.CreateMapping();
prop_ob.AsMapping.Add("prop",dat_ob);
prop_ob.AsMapping.Add("level",LPCValueFactory.Create(tmp_level));
props_ht.Add(tmp_level,prop_ob);
}
// Twenty-level steps shifted to start at 17, previewed only before skill 17.
prop_value=(new int[]{0,200,0})[(skill_level+3)/20];
if(prop_value>0){
dat_ob=LPCValueFactory.CreateArray();
dat_ob.AsArray.Add(LPCValueFactory.Create(2995));
dat_ob.AsArray.Add(LPCValueFactory.Create(prop_value));
prop_ob=LPCValueFactory.CreateMapping();
prop_ob.AsMapping.Add("prop",dat_ob);
prop_ob.AsMapping.Add("level",LPCValueFactory.Create(17));
props_ob.AsArray.Add(prop_ob);
}
tmp_level=17+(skill_level+3)/20*20;
prop_value=(new int[]{0,200,0})[(tmp_level+3)/20];
if(tmp_level<=17&&tmp_level<min_level&&prop_value>0){
min_level=tmp_level;
dat_ob=LPCValueFactory.CreateArray();
dat_ob.AsArray.Add(LPCValueFactory.Create(2995));
dat_ob.AsArray.Add(LPCValueFactory.Create(prop_value));
prop_ob=LPCValueFactory.CreateMapping();
prop_ob.AsMapping.Add("prop",dat_ob);
prop_ob.AsMapping.Add("level",LPCValueFactory.Create(tmp_level));
props_ht.Add(tmp_level,prop_ob);
}
// Ten-level steps from skill 5 with totals 200, 500 and 1000.
prop_value=(new int[]{0,200,500,1000,0})[(skill_level+5)/10];
if(prop_value>0){
dat_ob=LPCValueFactory.CreateArray();
dat_ob.AsArray.Add(LPCValueFactory.Create(2795));
dat_ob.AsArray.Add(LPCValueFactory.Create(prop_value));
prop_ob=LPCValueFactory.CreateMapping();
prop_ob.AsMapping.Add("prop",dat_ob);
prop_ob.AsMapping.Add("level",LPCValueFactory.Create(5));
props_ob.AsArray.Add(prop_ob);
}
tmp_level=5+(skill_level+5)/10*10;
prop_value=(new int[]{0,200,300,500,0})[(tmp_level+5)/10];
// Always previewed like the evil-source prop 13: 5+10k up to 25, with rises 200, 300 and 500.
if(tmp_level<=25){
dat_ob=LPCValueFactory.CreateArray();
dat_ob.AsArray.Add(LPCValueFactory.Create(2795));
dat_ob.AsArray.Add(LPCValueFactory.Create(prop_value));
prop_ob=LPCValueFactory.CreateMapping();
prop_ob.AsMapping.Add("prop",dat_ob);
prop_ob.AsMapping.Add("level",LPCValueFactory.Create(tmp_level));
props_level.Add(tmp_level);
props_ht.Add(tmp_level,prop_ob);
}
// Skill 10..19 gives 200 and 20..29 gives 500.
prop_value=(new int[]{0,200,500,1000,0})[skill_level/10
];
if(prop_value>0){
dat_ob=LPCValueFactory.CreateArray();
dat_ob.AsArray.Add(LPCValueFactory.Create(2997));
dat_ob.AsArray.Add(LPCValueFactory.Create(prop_value));
prop_ob=LPCValueFactory.CreateMapping();
prop_ob.AsMapping.Add("prop",dat_ob);
prop_ob.AsMapping.Add("level",LPCValueFactory.Create(5));
props_ob.AsArray.Add(prop_ob);
}
tmp_level=10+skill_level/10
*10;
prop_value=(new int[]{0,200,300,500,0})[tmp_level/10
];
// Always previewed at the next multiple of 10, up to 30; the index stays at 3 or below, so the
// value is positive.
if(tmp_level<=30){
dat_ob=LPCValueFactory.CreateArray();
dat_ob.AsArray.Add(LPCValueFactory.Create(2997));
dat_ob.AsArray.Add(LPCValueFactory.Create(prop_value));
prop_ob=LPCValueFactory.CreateMapping();
prop_ob.AsMapping.Add("prop",dat_ob);
prop_ob.AsMapping.Add("level",LPCValueFactory.Create(tmp_level));
props_level.Add(tmp_level);
props_ht.Add(tmp_level,prop_ob);
}
// For skill 10, the contested candidates are 11, 13, 14, 12 and 17; 11 (prop 13, +300) arrives
// first and wins.
if(min_level!=int.MaxValue){
props_level.Add(min_level);
}
// Continuing skill 10: props_level [15,20,11] sorts to [11,15,20], so the previews come out at 11,
// then 15 (2795, +300), then 20 (2997, +300).
props_level.Sort();
for(int i=0;i<
props_level.Count;i++
){
props_ob.AsArray.Add(props_ht[props_level[i]]);
}
return props_ob;
}
}
