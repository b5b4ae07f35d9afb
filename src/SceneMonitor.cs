/// <summary>
/// Callback type that receives a scene name.
/// </summary>
public delegate void SceneHook(string scene);
