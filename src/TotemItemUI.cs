/*
 * Shows one totem item: an icon loaded from iconID, a "+N" level label, a color frame sprite and a
 * selection marker. SetLevel reads the old level back from the label and plays a hint effect when
 * the new level is higher. It then rewrites the label and picks the frame from the color string
 * returned by the CALC_BAG_TOTEM_COLOR formula. Redraw syncs the marker and refreshes the
 * BaggageUI money display; the selected setter redraws only on change.
 */
using UnityEngine;
using Logic;

public class TotemItemUI : MonoBehaviour
{
	public UITexture icon = null;
	public UILabel levelOb = null;
	public GameObject selectOb = null;
	public UISprite colorOb = null;
	private bool _selected = false;
	
	public int iconID = -1;
	
	public bool selected {
		get { return _selected; }
		set {
			if( _selected == value )
				return;
			
			_selected = value;
			
			Redraw();
		}
	}
	
	void Awake()
	{
		Scheduler.Call(delegate() {
			LoadIcon();
		});
	}
	
	public void SetLevel(int level)
	{
		int oldLevel = 0;
		
		// Example: label "[ffc75a]+12" splits at '+' into "12", so oldLevel is 12. An empty label
		// or one without '+' leaves 0, so the first positive level plays the effect.
		if( !string.IsNullOrEmpty( levelOb.text ) && levelOb.text.IndexOf( '+' ) > -1 )
		{
			string[] oldLevelStrs = levelOb.text.Split( new char [] { '+' } );
			if( !string.IsNullOrEmpty( oldLevelStrs[ 1 ] ) )
				oldLevel = System.Convert.ToInt32(oldLevelStrs[1]);
		}
		
		if( level > oldLevel )
		{
			EffectHintTool.Get(gameObject).ShowEffect(null, true);
		}
		
		levelOb.text = string.Format("[ffc75a]+{0}", level);
		
		string color = ScriptM.Formula<string>("CALC_BAG_TOTEM_COLOR", level);
		// A color matching none of the five strings leaves the sprite name empty.
		string spriteName = string.Empty;
		if( color == "[d9d9d9]" )
			spriteName = "colourless";
		else if( color == "[46bfb8]" )
			spriteName = "blue";
		else if( color == "[ffc75a]" )
			spriteName = "gold";
		else if( color == "[e4751b]" )
			spriteName = "darkgold";
		else if( color == "[d64fb1]" )
			spriteName = "pink";
	
		colorOb.spriteName = spriteName;
		
		Redraw();
	}
	
	private void Redraw()
	{
		selectOb.SetActive( selected );
		if( BaggageUI.instance != null )
			BaggageUI.instance.ShowMoney();	
	}
	
	private void LoadIcon()
	{
		// iconID -1 means no icon is assigned.
		if(iconID == -1 || icon == null) 
			return;
		ResourceCtr.DownLoad(@"Textures/itemIcon/" + @"itemicon_totem" + @"0" + "-" + "0" + "-" + iconID,delegate(Object ob){
			if(icon == null) return;
			icon.mainTexture = ob as Texture;
		},ResourceCtr.PRIORITY.NORMAL);
	}
	
	public void PlayEffectFadeUp()
	{
		ScaleFade fade = ScaleFade.Get(U3DUtil.FindChildDeep(gameObject, icon.name));
		fade.colorSpeed = 1.3f;
		fade.spot = 0.7f;
		fade.StartFade();
	}
}
