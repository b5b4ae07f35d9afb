using System.Collections;
using UnityEngine;

/// <summary>
/// A scene that SceneM loads: Load asks the player for the level of that name (its objects are
/// built at the end of the frame), IsEnd tells when it is there.
/// </summary>
public class LevelScene : IScene
{
	private readonly string name;
	private AsyncOperation op;

	public LevelScene(string name)
	{
		this.name = name;
	}

	public IEnumerator Load()
	{
		op = Application.LoadLevelAsync(name);
		return null;
	}

	public void PrepareLoad()
	{
		op = null;
	}

	public void Clear()
	{
	}

	public bool IsEnd()
	{
		return op != null && op.isDone;
	}
}
