/*
 * Draws an immediate-mode GUI with two labels about iTween and a button that opens its
 * documentation site in the browser.
 */
using UnityEngine;

public class SampleInfo : MonoBehaviour {
	void OnGUI() {
		GUILayout.Label( "iTween can spin, shake, punch, move, handle audio, fade color and transparency \nand much more with each task needing only one line of code." );
		// BeginHorizontal and EndHorizontal must pair, so the second label and the button share
		// one row.
		GUILayout.BeginHorizontal();
		GUILayout.Label( "iTween works with C#, JavaScript and Boo. For full documentation and examples visit:" );
		if( GUILayout.Button( "http://itween.pixelplacement.com" ) )
			Application.OpenURL( "http://itween.pixelplacement.com" );
		GUILayout.EndHorizontal();
	}
}
