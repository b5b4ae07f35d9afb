/*
 * Fills a title bar with an icon, a title label resized to its text, and a clue label. SetTitle
 * sets the title before the clue because ChangeClue reads it.
 */
using UnityEngine;

public class CommonTitle : MonoBehaviour {

  public UITexture icon;
  public UILabel title;
  public UILabel clue;

  public void SetTitle( Texture icon, string title, string clue = "" )
  {
    ChangeIcon( icon );
    ChangeTitle( title );
    ChangeClue( clue );
  }

  public void ChangeIcon( Texture icon )
  {
    this.icon.mainTexture = icon;
  }

  public void ChangeTitle( string title )
  {
    this.title.text = title;
    this.title.MakePixelPerfect();
  }

  public void ChangeClue( string clue )
  {
    // For this title the clue gets an NGUI colour prefix.
    if ( this.title.text == "神迹" )
    {
      this.clue.text = string.Format( "[ff6600]{0}", clue );
    }
    else
    {
      this.clue.text = clue;
    }

  }
}
