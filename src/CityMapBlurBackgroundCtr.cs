/*
 * In the editor it pins the blur background to z 100 with a bottom-left pivot, and during play it
 * switches itself off.
 */
using UnityEngine;
[ExecuteInEditMode]
public class CityMapBlurBackgroundCtr : MonoBehaviour
{
    void Update() {
		Scheduler.Call(delegate(){
		if (Application.isPlaying)
		{
			gameObject.SetActive(false);
			return;
		}
		transform.localPosition = new Vector3(0f, 0f, 100f);
		GetComponent<UITexture>().pivot = UIWidget.Pivot.BottomLeft;

		});
    }
}
