/// <summary>
/// Shows or hides combat UI parts by state number. The back button appears on states 1, 5 and 6.
/// The menu and shortcuts appear on state 3, and only when an input target exists. The skill UI
/// appears on state 6. Shortcuts are hidden and the cursor is cleared on state 2. On other states
/// the shortcuts keep whatever visibility they had.
/// </summary>
public static class CombatUI
{
	public static void DrawByState(int state)
	{
		if(state == 1 || state==5 || state ==6)
		{
			CombatBackButton.Show();
			CombatFighterInfo.rid = string.Empty;
		}
		else
		{
			CombatBackButton.Hide();
		}
		
		if(state == 3 && Logic.CombatM.GetInputFor() !=null)
		{
			CombatMenuController.Show();
		}
		else
		{
			CombatMenuController.Hide();
		}
		
		if(state == 6)
		{
			CombateSkillUI.Show();
		}
		else
		{
			CombateSkillUI.Hide();
		}
		if(state == 2)
		{
			CombatShortcut.Hide();
		}else if(state == 3 && Logic.CombatM.GetInputFor() != null)
		{
			CombatShortcut.Show();
		}
		if(state == 2)
		{
			CCursor.Clear();
		}
	}
}
