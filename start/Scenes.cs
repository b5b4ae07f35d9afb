// The start: the scene builders. A scene is the prefab file src/Resources/scenes/<Name>.prefab;
// each child of its root becomes a root object of the scene (so DontDestroyOnLoad keeps it), as
// the objects of a Unity scene. A scene without a file is empty.
using UnityEngine;

namespace Start
{
	public static class Scenes
	{
		// Every scene that the code loads (SceneM.Load and its callers), Splash first.
		public static readonly string[] Names =
		{
			"Splash", "Login", "CharCreate", "Pathing", "Instance", "TaskInstance", "Newbie",
			"Combat", "WorldMap", "Arena", "FullScreenUI", "Empty"
		};

		public static void Register()
		{
			foreach (string name in Names)
			{
				string scene = name;
				Host.RegisterScene(scene, () => Build(scene));
			}
		}

		// Registers the scenes and loads the first: Splash, or the one the start program's --scene
		// names (as the combat preview CombatView, which nothing else loads).
		public static void Begin(string first)
		{
			Register();
			Host.RegisterScene(first, () => Build(first));
			Application.LoadLevel(first);
		}

		public static void Build(string scene)
		{
			GameObject file = Resources.Load("scenes/" + scene) as GameObject;
			if (file == null)
				return;
			foreach (Transform child in file.transform)
			{
				GameObject go = (GameObject)Object.Instantiate(child.gameObject);
				// An object that renamed itself in Awake keeps its new name.
				if (go.name == child.name + "(Clone)")
					go.name = child.name;
			}
		}
	}
}
