using UnityEngine;

/// <summary>
/// Makes an icon shine (a duel chest that can be opened): StartShine sets a SpriteScaleFade
/// going on it, StopShine takes it away.
/// </summary>
public static class ShineCtr
{
	public static void StartShine(GameObject ob)
	{
		U3DUtil.Get<SpriteScaleFade>(ob);
	}

	public static void StopShine(GameObject ob)
	{
		SpriteScaleFade fade = ob.GetComponent<SpriteScaleFade>();
		if (fade != null)
		{
			Object.DestroyImmediate(fade);
		}
	}
}
