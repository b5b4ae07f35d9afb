public partial class ScriptM
{
	/// <summary>
	/// Builds an array of mappings, each with keys level, content and title, where level holds the
	/// threshold an entry belongs to rather than the current level. Entries whose threshold the
	/// level has reached come first: 0 always, then 30, 10 and 60 as each applies. Below level 100,
	/// three upcoming milestones (start, end, mid) follow, ordered by the branches at the end. The
	/// four methods below repeat this layout with their own tables and thresholds.
	/// </summary>
	static object CALC_TALENT_WHEEL_LIFE(int level, int user_level)
	{
		Logic.LPC.LPCValue result = Logic.LPC.LPCValueFactory.CreateArray();
		// Computed before the clamp from user_level, which is never clamped; the result only
		// scales the level-0 bonus.
		int maxhp_top = Formula<int>("CALC_LEVEL_MAX_HP", user_level);
		// Clamping keeps level/10 within 0..10, the index range of every 11-entry table below, so
		// no lookup can throw IndexOutOfRangeException.
		level = System.Math.Min(100, System.Math.Max(0, level));
		// calc top bonus
		float top_ratio = ((float)0.005) * System.Math.Min(20, level) +
			((float)0.008) * System.Math.Min(20, System.Math.Max(level - 20, 0)) +
			((float)0.011) * System.Math.Min(20, System.Math.Max(level - 40, 0)) +
			((float)0.014) * System.Math.Min(20, System.Math.Max(level - 60, 0)) +
			((float)0.017) * System.Math.Min(20, System.Math.Max(level - 80, 0));
		// top_ratio adds up five 20-level bands, each band's rate times the levels inside it:
		// 0.005, 0.008, 0.011, 0.014 and 0.017 per level. Level 30 gives 20*0.005 + 10*0.008 =
		// 0.18, and level 100 gives 20*0.055 = 1.1. The int cast truncates toward zero, so
		// maxhp_top 1000 at level 30 yields about 180, possibly one less from float rounding.
		int bonus = (int)(maxhp_top*top_ratio);
		// string.Format fills the bonus into the text's format items, whereas the later entries
		// append their number by plain concatenation.
		string content = string.Format(L.CALC_TALENT_WHEEL_LIFE_1, bonus);
		string title = L.CALC_TALENT_WHEEL_LIFE_2;
		
		// The level-0 entry is added unconditionally, so the result is never empty, even at level
		// 0 or level 100.
		Logic.LPC.LPCValue m = Logic.LPC.LPCValueFactory.CreateMapping();
		// Only this entry's text depends on user_level; every other number comes from the tables
		// indexed by level.
		m.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(0));
		m.AsMapping.Add("content", Logic.LPC.LPCValueFactory.Create(content));
		m.AsMapping.Add("title", Logic.LPC.LPCValueFactory.Create(title));
		result.AsArray.Add(m);
		// per is shared by every table lookup below, and each lookup overwrites it before it is
		// used.
		int per = 0;
		// This entry is appended before the level-10 one, so reached entries appear as 0, 30, 10,
		// 60 rather than by threshold. Row index is level/10: level 37 reads row 3, giving 5, and
		// level 100 reads row 10, giving 35.
		if (level >= 30)
		{
			per = new int[]{0, 0, 0, 5, 10, 15, 15, 20, 25, 30, 35}[level/10];
			content = L.CALC_TALENT_WHEEL_LIFE_3 + per.ToString();
			title = L.CALC_TALENT_WHEEL_LIFE_4;
			m = Logic.LPC.LPCValueFactory.CreateMapping();
			m.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(30));
			m.AsMapping.Add("content", Logic.LPC.LPCValueFactory.Create(content));
			m.AsMapping.Add("title", Logic.LPC.LPCValueFactory.Create(title));
			result.AsArray.Add(m);
		}
		
		if (level >= 10)
		{
			// Same row index as above: levels 10..19 give 1, level 55 gives 5, and level 100 gives
			// 15.
			per = new int[]{0, 1, 2, 3, 4, 5, 7, 9, 11, 13, 15}[level/10];
			content = L.CALC_TALENT_WHEEL_LIFE_5 + per.ToString();
			title = L.CALC_TALENT_WHEEL_LIFE_6;
			m = Logic.LPC.LPCValueFactory.CreateMapping();
			m.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(10));
			m.AsMapping.Add("content", Logic.LPC.LPCValueFactory.Create(content));
			m.AsMapping.Add("title", Logic.LPC.LPCValueFactory.Create(title));
			result.AsArray.Add(m);
		}
		
		// This threshold equals mid below, so the same milestone shows as reached from level 60 on
		// and as the upcoming mid entry before that.
		if (level >= 60)
		{
			content = L.CALC_TALENT_WHEEL_LIFE_7;
			title = L.CALC_TALENT_WHEEL_LIFE_8;
			m = Logic.LPC.LPCValueFactory.CreateMapping();
			m.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(60));
			m.AsMapping.Add("content", Logic.LPC.LPCValueFactory.Create(content));
			m.AsMapping.Add("title", Logic.LPC.LPCValueFactory.Create(title));
			result.AsArray.Add(m);
		}
		
		// start is the next start-style milestone for the current band: levels 0..29 point at 30,
		// 50..59 skip to 70, and 90..100 point at 100.
		int start = new int[]{30, 30, 30, 40, 50, 70, 70, 80, 90, 100, 100}[level/10];
		content = L.CALC_TALENT_WHEEL_LIFE_9;
		title = L.CALC_TALENT_WHEEL_LIFE_10;
		// start3, end3 and mid3 are held back instead of appended because their order depends on
		// the comparisons at the end.
		Logic.LPC.LPCValue start3 = Logic.LPC.LPCValueFactory.CreateMapping();
		start3.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(start));
		start3.AsMapping.Add("content", Logic.LPC.LPCValueFactory.Create(content));
		start3.AsMapping.Add("title", Logic.LPC.LPCValueFactory.Create(title));
		
		// end is the next multiple of ten strictly above level: 45 gives 50 and 60 gives 70. At
		// level 100 it would be 110, but the early return keeps that value out of the result.
		int end = (level/10+1)*10;
		// The number shown with the end entry is 1 for levels below 50 and 2 from 50 on.
		per = new int[]{1, 1, 1, 1, 1, 2, 2, 2, 2, 2, 2}[level/10];
		content = L.CALC_TALENT_WHEEL_LIFE_11 + per.ToString();
		title = L.CALC_TALENT_WHEEL_LIFE_12;
		Logic.LPC.LPCValue end3 = Logic.LPC.LPCValueFactory.CreateMapping();
		end3.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(end));
		end3.AsMapping.Add("content", Logic.LPC.LPCValueFactory.Create(content));
		end3.AsMapping.Add("title", Logic.LPC.LPCValueFactory.Create(title));
		
		// mid equals the threshold of the level-60 entry, so that entry stands as the upcoming
		// milestone until level 60.
		int mid = 60;
		content = L.CALC_TALENT_WHEEL_LIFE_13;
		title = L.CALC_TALENT_WHEEL_LIFE_14;
		Logic.LPC.LPCValue mid3 = Logic.LPC.LPCValueFactory.CreateMapping();
		mid3.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(mid));
		mid3.AsMapping.Add("content", Logic.LPC.LPCValueFactory.Create(content));
		mid3.AsMapping.Add("title", Logic.LPC.LPCValueFactory.Create(title));
		
		// At the cap no upcoming milestones are listed; start3, end3 and mid3 are built but
		// discarded.
		if (level >= 100) return result;
		
		// Below mid all three upcoming entries are appended, and the branch picks an order with
		// ascending thresholds. Traced for this table: levels 0..19 give end, start, mid (10, 30,
		// 60 or 20, 30, 60). Levels 20..49 give start, end, mid (30, 30, 60 up to 50, 50, 60).
		// Levels 50..59 give start 70 and end 60, so the second branch yields 60, 60, 70.
		if (level < mid)
		{
			if (start > end && start < mid)
			{
				result.AsArray.Add(end3);
				result.AsArray.Add(start3);
				result.AsArray.Add(mid3);
			}
			else if (start > mid && end == mid)
			{
				result.AsArray.Add(end3);
				result.AsArray.Add(mid3);
				result.AsArray.Add(start3);
			}
			else
			{
				result.AsArray.Add(start3);
				result.AsArray.Add(end3);
				result.AsArray.Add(mid3);
			}
		}
		else
		{
			// From mid on, the mid milestone is already among the reached entries, so only start
			// and end are added. For every band from 60 to 99 the two share one threshold, such as
			// 70 and 70 for levels 60..69.
			result.AsArray.Add(start3);
			result.AsArray.Add(end3);
		}
		
		return result;
	}
	
	/// <summary>
	/// Same layout as CALC_TALENT_WHEEL_LIFE with its own texts and tables; the extra reached entry
	/// and mid sit at 80 instead of 60.
	/// </summary>
	static object CALC_TALENT_WHEEL_MAGIC(int level, int user_level)
	{
		Logic.LPC.LPCValue result = Logic.LPC.LPCValueFactory.CreateArray();
		// The band rates match CALC_TALENT_WHEEL_LIFE's and the scale comes from the same formula,
		// so both methods produce the same bonus number for the same inputs.
		int maxhp_top = Formula<int>("CALC_LEVEL_MAX_HP", user_level);
		level = System.Math.Min(100, System.Math.Max(0, level));
		// calc top bonus
		float top_ratio = ((float)0.005) * System.Math.Min(20, level) +
			((float)0.008) * System.Math.Min(20, System.Math.Max(level - 20, 0)) +
			((float)0.011) * System.Math.Min(20, System.Math.Max(level - 40, 0)) +
			((float)0.014) * System.Math.Min(20, System.Math.Max(level - 60, 0)) +
			((float)0.017) * System.Math.Min(20, System.Math.Max(level - 80, 0));
		int bonus = (int)(maxhp_top*top_ratio);
		string content = string.Format(L.CALC_TALENT_WHEEL_MAGIC_1, bonus);
		string title = L.CALC_TALENT_WHEEL_MAGIC_2;
		
		Logic.LPC.LPCValue m = Logic.LPC.LPCValueFactory.CreateMapping();
		m.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(0));
		m.AsMapping.Add("content", Logic.LPC.LPCValueFactory.Create(content));
		m.AsMapping.Add("title", Logic.LPC.LPCValueFactory.Create(title));
		result.AsArray.Add(m);
		int per = 0;
		if (level >= 30)
		{
			// Rows 6 and 7 (levels 60..79) give 20 and 25, where the CALC_TALENT_WHEEL_LIFE table
			// gives 15 and 20; all other rows match it.
			per = new int[]{0, 0, 0, 5, 10, 15, 20, 25, 25, 30, 35}[level/10];
			content = L.CALC_TALENT_WHEEL_MAGIC_3 + per.ToString();
			title = L.CALC_TALENT_WHEEL_MAGIC_4;
			m = Logic.LPC.LPCValueFactory.CreateMapping();
			m.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(30));
			m.AsMapping.Add("content", Logic.LPC.LPCValueFactory.Create(content));
			m.AsMapping.Add("title", Logic.LPC.LPCValueFactory.Create(title));
			result.AsArray.Add(m);
		}
		
		if (level >= 10)
		{
			per = new int[]{0, 1, 2, 3, 4, 5, 7, 9, 11, 13, 15}[level/10];
			content = L.CALC_TALENT_WHEEL_MAGIC_5 + per.ToString();
			title = L.CALC_TALENT_WHEEL_MAGIC_6;
			m = Logic.LPC.LPCValueFactory.CreateMapping();
			m.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(10));
			m.AsMapping.Add("content", Logic.LPC.LPCValueFactory.Create(content));
			m.AsMapping.Add("title", Logic.LPC.LPCValueFactory.Create(title));
			result.AsArray.Add(m);
		}
		
		// Threshold 80 equals mid below, so it is listed as upcoming until reached.
		if (level >= 80)
		{
			content = L.CALC_TALENT_WHEEL_MAGIC_7;
			title = L.CALC_TALENT_WHEEL_MAGIC_8;
			m = Logic.LPC.LPCValueFactory.CreateMapping();
			m.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(80));
			m.AsMapping.Add("content", Logic.LPC.LPCValueFactory.Create(content));
			m.AsMapping.Add("title", Logic.LPC.LPCValueFactory.Create(title));
			result.AsArray.Add(m);
		}
		
		// Unlike the CALC_TALENT_WHEEL_LIFE table, levels 50..59 point at 60 and levels 70..89
		// both point at 90.
		int start = new int[]{30, 30, 30, 40, 50, 60, 70, 90, 90, 100, 100}[level/10];
		content = L.CALC_TALENT_WHEEL_MAGIC_9;
		title = L.CALC_TALENT_WHEEL_MAGIC_10;
		Logic.LPC.LPCValue start3 = Logic.LPC.LPCValueFactory.CreateMapping();
		start3.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(start));
		start3.AsMapping.Add("content", Logic.LPC.LPCValueFactory.Create(content));
		start3.AsMapping.Add("title", Logic.LPC.LPCValueFactory.Create(title));
		
		int end = (level/10+1)*10;
		per = new int[]{1, 1, 1, 1, 1, 2, 2, 2, 2, 2, 2}[level/10];
		content = L.CALC_TALENT_WHEEL_MAGIC_11 + per.ToString();
		title = L.CALC_TALENT_WHEEL_MAGIC_12;
		Logic.LPC.LPCValue end3 = Logic.LPC.LPCValueFactory.CreateMapping();
		end3.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(end));
		end3.AsMapping.Add("content", Logic.LPC.LPCValueFactory.Create(content));
		end3.AsMapping.Add("title", Logic.LPC.LPCValueFactory.Create(title));
		
		int mid = 80;
		content = L.CALC_TALENT_WHEEL_MAGIC_13;
		title = L.CALC_TALENT_WHEEL_MAGIC_14;
		Logic.LPC.LPCValue mid3 = Logic.LPC.LPCValueFactory.CreateMapping();
		mid3.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(mid));
		mid3.AsMapping.Add("content", Logic.LPC.LPCValueFactory.Create(content));
		mid3.AsMapping.Add("title", Logic.LPC.LPCValueFactory.Create(title));
		
		if (level >= 100) return result;
		
		// Levels 70..79 give start 90, which is above mid 80, with end 80, so the second branch
		// orders them 80, 80, 90. Lower bands take the same paths as in CALC_TALENT_WHEEL_LIFE,
		// ending with 70, 70, 80 for levels 60..69.
		if (level < mid)
		{
			if (start > end && start < mid)
			{
				result.AsArray.Add(end3);
				result.AsArray.Add(start3);
				result.AsArray.Add(mid3);
			}
			else if (start > mid && end == mid)
			{
				result.AsArray.Add(end3);
				result.AsArray.Add(mid3);
				result.AsArray.Add(start3);
			}
			else
			{
				result.AsArray.Add(start3);
				result.AsArray.Add(end3);
				result.AsArray.Add(mid3);
			}
		}
		else
		{
			result.AsArray.Add(start3);
			result.AsArray.Add(end3);
		}
		
		return result;
	}
	
	/// <summary>
	/// Same layout again, with mid and the extra reached entry at 50 and half the bonus rates of
	/// the first two methods.
	/// </summary>
	static object CALC_TALENT_WHEEL_MAGIC_RESISTANCE(int level, int user_level)
	{
		Logic.LPC.LPCValue result = Logic.LPC.LPCValueFactory.CreateArray();
		int maxhp_top = Formula<int>("CALC_LEVEL_MAX_HP", user_level);
		level = System.Math.Min(100, System.Math.Max(0, level));
		// calc top bonus
		float top_ratio = ((float)0.0025) * System.Math.Min(20, level) +
			((float)0.004) * System.Math.Min(20, System.Math.Max(level - 20, 0)) +
			((float)0.0055) * System.Math.Min(20, System.Math.Max(level - 40, 0)) +
			((float)0.007) * System.Math.Min(20, System.Math.Max(level - 60, 0)) +
			((float)0.0085) * System.Math.Min(20, System.Math.Max(level - 80, 0));
		// Band rates run from 0.0025 to 0.0085, half of CALC_TALENT_WHEEL_LIFE's. Level 30 gives
		// 0.05 + 0.04 = 0.09, and level 100 reaches 0.55 instead of 1.1.
		int bonus = (int)(maxhp_top*top_ratio);
		string content = string.Format(L.CALC_TALENT_WHEEL_MAGIC_RESISTANCE_1, bonus);
		string title = L.CALC_TALENT_WHEEL_MAGIC_RESISTANCE_2;
		
		Logic.LPC.LPCValue m = Logic.LPC.LPCValueFactory.CreateMapping();
		m.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(0));
		m.AsMapping.Add("content", Logic.LPC.LPCValueFactory.Create(content));
		m.AsMapping.Add("title", Logic.LPC.LPCValueFactory.Create(title));
		result.AsArray.Add(m);
		int per = 0;
		if (level >= 30)
		{
			// Rows 4 and 5 both give 10, so levels 40..59 show the same number.
			per = new int[]{0, 0, 0, 5, 10, 10, 15, 20, 25, 30, 35}[level/10];
			content = L.CALC_TALENT_WHEEL_MAGIC_RESISTANCE_3 + per.ToString();
			title = L.CALC_TALENT_WHEEL_MAGIC_RESISTANCE_4;
			m = Logic.LPC.LPCValueFactory.CreateMapping();
			m.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(30));
			m.AsMapping.Add("content", Logic.LPC.LPCValueFactory.Create(content));
			m.AsMapping.Add("title", Logic.LPC.LPCValueFactory.Create(title));
			result.AsArray.Add(m);
		}
		
		if (level >= 10)
		{
			per = new int[]{0, 1, 2, 3, 4, 5, 7, 9, 11, 13, 15}[level/10];
			content = L.CALC_TALENT_WHEEL_MAGIC_RESISTANCE_5 + per.ToString();
			title = L.CALC_TALENT_WHEEL_MAGIC_RESISTANCE_6;
			m = Logic.LPC.LPCValueFactory.CreateMapping();
			m.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(10));
			m.AsMapping.Add("content", Logic.LPC.LPCValueFactory.Create(content));
			m.AsMapping.Add("title", Logic.LPC.LPCValueFactory.Create(title));
			result.AsArray.Add(m);
		}
		
		if (level >= 50)
		{
			content = L.CALC_TALENT_WHEEL_MAGIC_RESISTANCE_7;
			title = L.CALC_TALENT_WHEEL_MAGIC_RESISTANCE_8;
			m = Logic.LPC.LPCValueFactory.CreateMapping();
			m.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(50));
			m.AsMapping.Add("content", Logic.LPC.LPCValueFactory.Create(content));
			m.AsMapping.Add("title", Logic.LPC.LPCValueFactory.Create(title));
			result.AsArray.Add(m);
		}
		
		// Levels 40..59 point at 60, skipping 50, because mid supplies that milestone.
		int start = new int[]{30, 30, 30, 40, 60, 60, 70, 80, 90, 100, 100}[level/10];
		content = L.CALC_TALENT_WHEEL_MAGIC_RESISTANCE_9;
		title = L.CALC_TALENT_WHEEL_MAGIC_RESISTANCE_10;
		Logic.LPC.LPCValue start3 = Logic.LPC.LPCValueFactory.CreateMapping();
		start3.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(start));
		start3.AsMapping.Add("content", Logic.LPC.LPCValueFactory.Create(content));
		start3.AsMapping.Add("title", Logic.LPC.LPCValueFactory.Create(title));
		
		int end = (level/10+1)*10;
		per = new int[]{1, 1, 1, 1, 1, 2, 2, 2, 2, 2, 2}[level/10];
		content = L.CALC_TALENT_WHEEL_MAGIC_RESISTANCE_11 + per.ToString();
		title = L.CALC_TALENT_WHEEL_MAGIC_RESISTANCE_12;
		Logic.LPC.LPCValue end3 = Logic.LPC.LPCValueFactory.CreateMapping();
		end3.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(end));
		end3.AsMapping.Add("content", Logic.LPC.LPCValueFactory.Create(content));
		end3.AsMapping.Add("title", Logic.LPC.LPCValueFactory.Create(title));
		
		int mid = 50;
		content = L.CALC_TALENT_WHEEL_MAGIC_RESISTANCE_13;
		title = L.CALC_TALENT_WHEEL_MAGIC_RESISTANCE_14;
		Logic.LPC.LPCValue mid3 = Logic.LPC.LPCValueFactory.CreateMapping();
		mid3.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(mid));
		mid3.AsMapping.Add("content", Logic.LPC.LPCValueFactory.Create(content));
		mid3.AsMapping.Add("title", Logic.LPC.LPCValueFactory.Create(title));
		
		if (level >= 100) return result;
		
		// With mid 50, only levels below 50 reach this branch. Levels 40..49 give start 60 and end
		// 50, which the second branch orders 50, 50, 60.
		if (level < mid)
		{
			if (start > end && start < mid)
			{
				result.AsArray.Add(end3);
				result.AsArray.Add(start3);
				result.AsArray.Add(mid3);
			}
			else if (start > mid && end == mid)
			{
				result.AsArray.Add(end3);
				result.AsArray.Add(mid3);
				result.AsArray.Add(start3);
			}
			else
			{
				result.AsArray.Add(start3);
				result.AsArray.Add(end3);
				result.AsArray.Add(mid3);
			}
		}
		else
		{
			result.AsArray.Add(start3);
			result.AsArray.Add(end3);
		}
		
		return result;
	}
	
	/// <summary>
	/// Same layout with mid and the extra reached entry at 40, using the same halved bonus rates as
	/// CALC_TALENT_WHEEL_MAGIC_RESISTANCE.
	/// </summary>
	static object CALC_TALENT_WHEEL_POWER(int level, int user_level)
	{
		Logic.LPC.LPCValue result = Logic.LPC.LPCValueFactory.CreateArray();
		int maxhp_top = Formula<int>("CALC_LEVEL_MAX_HP", user_level);
		level = System.Math.Min(100, System.Math.Max(0, level));
		// calc top bonus
		float top_ratio = ((float)0.0025) * System.Math.Min(20, level) +
			((float)0.004) * System.Math.Min(20, System.Math.Max(level - 20, 0)) +
			((float)0.0055) * System.Math.Min(20, System.Math.Max(level - 40, 0)) +
			((float)0.007) * System.Math.Min(20, System.Math.Max(level - 60, 0)) +
			((float)0.0085) * System.Math.Min(20, System.Math.Max(level - 80, 0));
		int bonus = (int)(maxhp_top*top_ratio);
		string content = string.Format(L.CALC_TALENT_WHEEL_POWER_1, bonus);
		string title = L.CALC_TALENT_WHEEL_POWER_2;
		
		Logic.LPC.LPCValue m = Logic.LPC.LPCValueFactory.CreateMapping();
		m.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(0));
		m.AsMapping.Add("content", Logic.LPC.LPCValueFactory.Create(content));
		m.AsMapping.Add("title", Logic.LPC.LPCValueFactory.Create(title));
		result.AsArray.Add(m);
		int per = 0;
		if (level >= 30)
		{
			// Rows 3 and 4 both give 5, so the number first changes at level 50.
			per = new int[]{0, 0, 0, 5, 5, 10, 15, 20, 25, 30, 35}[level/10];
			content = L.CALC_TALENT_WHEEL_POWER_3 + per.ToString();
			title = L.CALC_TALENT_WHEEL_POWER_4;
			m = Logic.LPC.LPCValueFactory.CreateMapping();
			m.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(30));
			m.AsMapping.Add("content", Logic.LPC.LPCValueFactory.Create(content));
			m.AsMapping.Add("title", Logic.LPC.LPCValueFactory.Create(title));
			result.AsArray.Add(m);
		}
		
		if (level >= 10)
		{
			per = new int[]{0, 1, 2, 3, 4, 5, 7, 9, 11, 13, 15}[level/10];
			content = L.CALC_TALENT_WHEEL_POWER_5 + per.ToString();
			title = L.CALC_TALENT_WHEEL_POWER_6;
			m = Logic.LPC.LPCValueFactory.CreateMapping();
			m.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(10));
			m.AsMapping.Add("content", Logic.LPC.LPCValueFactory.Create(content));
			m.AsMapping.Add("title", Logic.LPC.LPCValueFactory.Create(title));
			result.AsArray.Add(m);
		}
		
		if (level >= 40)
		{
			content = L.CALC_TALENT_WHEEL_POWER_7;
			title = L.CALC_TALENT_WHEEL_POWER_8;
			m = Logic.LPC.LPCValueFactory.CreateMapping();
			m.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(40));
			m.AsMapping.Add("content", Logic.LPC.LPCValueFactory.Create(content));
			m.AsMapping.Add("title", Logic.LPC.LPCValueFactory.Create(title));
			result.AsArray.Add(m);
		}
		
		// Levels 30..49 point at 50, so below level 40 the start milestone lies beyond mid.
		int start = new int[]{30, 30, 30, 50, 50, 60, 70, 80, 90, 100, 100}[level/10];
		content = L.CALC_TALENT_WHEEL_POWER_9;
		title = L.CALC_TALENT_WHEEL_POWER_10;
		Logic.LPC.LPCValue start3 = Logic.LPC.LPCValueFactory.CreateMapping();
		start3.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(start));
		start3.AsMapping.Add("content", Logic.LPC.LPCValueFactory.Create(content));
		start3.AsMapping.Add("title", Logic.LPC.LPCValueFactory.Create(title));
		
		int end = (level/10+1)*10;
		per = new int[]{1, 1, 1, 1, 1, 2, 2, 2, 2, 2, 2}[level/10];
		content = L.CALC_TALENT_WHEEL_POWER_11 + per.ToString();
		title = L.CALC_TALENT_WHEEL_POWER_12;
		Logic.LPC.LPCValue end3 = Logic.LPC.LPCValueFactory.CreateMapping();
		end3.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(end));
		end3.AsMapping.Add("content", Logic.LPC.LPCValueFactory.Create(content));
		end3.AsMapping.Add("title", Logic.LPC.LPCValueFactory.Create(title));
		
		int mid = 40;
		content = L.CALC_TALENT_WHEEL_POWER_13;
		title = L.CALC_TALENT_WHEEL_POWER_14;
		Logic.LPC.LPCValue mid3 = Logic.LPC.LPCValueFactory.CreateMapping();
		mid3.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(mid));
		mid3.AsMapping.Add("content", Logic.LPC.LPCValueFactory.Create(content));
		mid3.AsMapping.Add("title", Logic.LPC.LPCValueFactory.Create(title));
		
		if (level >= 100) return result;
		
		// Levels 30..39 give start 50 and end 40 and take the second branch, ordered 40, 40, 50.
		// Levels 0..29 order as in the other methods, ending with 30, 30, 40.
		if (level < mid)
		{
			if (start > end && start < mid)
			{
				result.AsArray.Add(end3);
				result.AsArray.Add(start3);
				result.AsArray.Add(mid3);
			}
			else if (start > mid && end == mid)
			{
				result.AsArray.Add(end3);
				result.AsArray.Add(mid3);
				result.AsArray.Add(start3);
			}
			else
			{
				result.AsArray.Add(start3);
				result.AsArray.Add(end3);
				result.AsArray.Add(mid3);
			}
		}
		else
		{
			result.AsArray.Add(start3);
			result.AsArray.Add(end3);
		}
		
		return result;
	}
	
	/// <summary>
	/// Same layout with mid and the extra reached entry at 90 and the halved bonus rates; its first
	/// ordering test accepts start equal to mid.
	/// </summary>
	static object CALC_TALENT_WHEEL_SPEED(int level, int user_level)
	{
		Logic.LPC.LPCValue result = Logic.LPC.LPCValueFactory.CreateArray();
		int maxhp_top = Formula<int>("CALC_LEVEL_MAX_HP", user_level);
		level = System.Math.Min(100, System.Math.Max(0, level));
		// calc top bonus
		float top_ratio = ((float)0.0025) * System.Math.Min(20, level) +
			((float)0.004) * System.Math.Min(20, System.Math.Max(level - 20, 0)) +
			((float)0.0055) * System.Math.Min(20, System.Math.Max(level - 40, 0)) +
			((float)0.007) * System.Math.Min(20, System.Math.Max(level - 60, 0)) +
			((float)0.0085) * System.Math.Min(20, System.Math.Max(level - 80, 0));
		int bonus = (int)(maxhp_top*top_ratio);
		string content = string.Format(L.CALC_TALENT_WHEEL_SPEED_1, bonus);
		string title = L.CALC_TALENT_WHEEL_SPEED_2;
		
		Logic.LPC.LPCValue m = Logic.LPC.LPCValueFactory.CreateMapping();
		m.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(0));
		m.AsMapping.Add("content", Logic.LPC.LPCValueFactory.Create(content));
		m.AsMapping.Add("title", Logic.LPC.LPCValueFactory.Create(title));
		result.AsArray.Add(m);
		int per = 0;
		if (level >= 30)
		{
			// Same numbers as CALC_TALENT_WHEEL_MAGIC's table.
			per = new int[]{0, 0, 0, 5, 10, 15, 20, 25, 25, 30, 35}[level/10];
			content = L.CALC_TALENT_WHEEL_SPEED_3 + per.ToString();
			title = L.CALC_TALENT_WHEEL_SPEED_4;
			m = Logic.LPC.LPCValueFactory.CreateMapping();
			m.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(30));
			m.AsMapping.Add("content", Logic.LPC.LPCValueFactory.Create(content));
			m.AsMapping.Add("title", Logic.LPC.LPCValueFactory.Create(title));
			result.AsArray.Add(m);
		}
		
		if (level >= 10)
		{
			per = new int[]{0, 1, 2, 3, 4, 5, 7, 9, 11, 13, 15}[level/10];
			content = L.CALC_TALENT_WHEEL_SPEED_5 + per.ToString();
			title = L.CALC_TALENT_WHEEL_SPEED_6;
			m = Logic.LPC.LPCValueFactory.CreateMapping();
			m.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(10));
			m.AsMapping.Add("content", Logic.LPC.LPCValueFactory.Create(content));
			m.AsMapping.Add("title", Logic.LPC.LPCValueFactory.Create(title));
			result.AsArray.Add(m);
		}
		
		if (level >= 90)
		{
			content = L.CALC_TALENT_WHEEL_SPEED_7;
			title = L.CALC_TALENT_WHEEL_SPEED_8;
			m = Logic.LPC.LPCValueFactory.CreateMapping();
			m.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(90));
			m.AsMapping.Add("content", Logic.LPC.LPCValueFactory.Create(content));
			m.AsMapping.Add("title", Logic.LPC.LPCValueFactory.Create(title));
			result.AsArray.Add(m);
		}
		
		// Same as CALC_TALENT_WHEEL_MAGIC's table: levels 70..89 point at 90, which here equals
		// mid.
		int start = new int[]{30, 30, 30, 40, 50, 60, 70, 90, 90, 100, 100}[level/10];
		content = L.CALC_TALENT_WHEEL_SPEED_9;
		title = L.CALC_TALENT_WHEEL_SPEED_10;
		Logic.LPC.LPCValue start3 = Logic.LPC.LPCValueFactory.CreateMapping();
		start3.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(start));
		start3.AsMapping.Add("content", Logic.LPC.LPCValueFactory.Create(content));
		start3.AsMapping.Add("title", Logic.LPC.LPCValueFactory.Create(title));
		
		int end = (level/10+1)*10;
		per = new int[]{1, 1, 1, 1, 1, 2, 2, 2, 2, 2, 2}[level/10];
		content = L.CALC_TALENT_WHEEL_SPEED_11 + per.ToString();
		title = L.CALC_TALENT_WHEEL_SPEED_12;
		Logic.LPC.LPCValue end3 = Logic.LPC.LPCValueFactory.CreateMapping();
		end3.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(end));
		end3.AsMapping.Add("content", Logic.LPC.LPCValueFactory.Create(content));
		end3.AsMapping.Add("title", Logic.LPC.LPCValueFactory.Create(title));
		
		int mid = 90;
		content = L.CALC_TALENT_WHEEL_SPEED_13;
		title = L.CALC_TALENT_WHEEL_SPEED_14;
		Logic.LPC.LPCValue mid3 = Logic.LPC.LPCValueFactory.CreateMapping();
		mid3.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(mid));
		mid3.AsMapping.Add("content", Logic.LPC.LPCValueFactory.Create(content));
		mid3.AsMapping.Add("title", Logic.LPC.LPCValueFactory.Create(title));
		
		if (level >= 100) return result;
		
		if (level < mid)
		{
			// start can equal mid here, so the test allows it. Level 75 gives start 90 and end 80,
			// and this branch orders them 80, 90, 90. With a strict <, that case would fall
			// through to the last branch and list 90, 80, 90.
			if (start > end && start <= mid)
			{
				result.AsArray.Add(end3);
				result.AsArray.Add(start3);
				result.AsArray.Add(mid3);
			}
			else if (start > mid && end == mid)
			{
				result.AsArray.Add(end3);
				result.AsArray.Add(mid3);
				result.AsArray.Add(start3);
			}
			else
			{
				// Levels 80..89 land here with start, end and mid all at 90.
				result.AsArray.Add(start3);
				result.AsArray.Add(end3);
				result.AsArray.Add(mid3);
			}
		}
		else
		{
			// Only levels 90..99 reach this branch, adding start and end, both at 100.
			result.AsArray.Add(start3);
			result.AsArray.Add(end3);
		}
		
		return result;
	}
}
