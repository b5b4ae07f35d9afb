// The start: the screen and the touch. Answers one line read on standard input:
//   tree                 the active objects as an indented tree with their components, a label's
//                        text, an input's value, a sprite's name and a checkbox's state
//   click PATH           clicks the object at PATH through UICamera
//   type PATH TEXT       types TEXT into the UIInput at PATH and submits it
//   drag PATH TARGETPATH drags the object at PATH onto the one at TARGETPATH through UICamera
//   wait SECONDS         lets the frame loop run that long before the next line
//   quit                 ends the program
// PATH is a '/'-separated path from a root object (a part may end in #N: the N-th of that name),
// or the name of one active object; PATH/NAME is also what OnGUI drew for the object at PATH in the
// last frame (a button or label by its text, a text field as fieldN), which tree lists under it:
// click presses such a button and type fills such a field, in the next OnGUI.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using UnityEngine;

namespace Start
{
	public class Commands
	{
		readonly TextWriter output;

		public bool Quit { get; private set; }

		public Commands(TextWriter output)
		{
			this.output = output;
		}

		// Runs one line; returns the seconds to wait before the next one.
		public float Run(string line)
		{
			line = line.Trim();
			if (line.Length == 0)
				return 0f;
			string[] parts = line.Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
			try
			{
				switch (parts[0])
				{
				case "tree":
					output.Write(Tree());
					return 0f;
				case "click":
					if (parts.Length < 2)
						break;
					string path = line.Substring(5).Trim();
					GuiControl button = FindGui(path);
					if (button != null)
						Host.PressGui(button);
					else
						UICamera.Click(Find(path));
					output.WriteLine("clicked");
					return 0f;
				case "type":
					if (parts.Length < 3)
						break;
					GuiControl field = FindGui(parts[1]);
					if (field != null)
						Host.PressGui(field, parts[2]);
					else
						UICamera.Type(Find(parts[1]), parts[2]);
					output.WriteLine("typed");
					return 0f;
				case "drag":
					if (parts.Length < 3)
						break;
					UICamera.Drag(Find(parts[1]), new Vector2(0f, 100f), Find(parts[2]));
					output.WriteLine("dragged");
					return 0f;
				case "wait":
					float seconds;
					if (parts.Length < 2 || !float.TryParse(parts[1], NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
						break;
					return seconds;
				case "quit":
					Quit = true;
					return 0f;
				}
				output.WriteLine("usage: tree | click PATH | type PATH TEXT | drag PATH TARGETPATH | wait SECONDS | quit");
			}
			catch (ArgumentException e)
			{
				output.WriteLine("error: " + e.Message);
			}
			return 0f;
		}

		// The active object at a path from a root, else the one active object of that name. A part
		// of the path may end in #N: the N-th active object of that name there (from 1).
		public static GameObject Find(string path)
		{
			path = path.Trim('/');
			string[] parts = path.Split('/');
			GameObject found = Pick(Host.Roots, parts[0]);
			for (int i = 1; i < parts.Length && found != null; i++)
			{
				List<GameObject> children = new List<GameObject>();
				foreach (Transform c in found.transform)
					children.Add(c.gameObject);
				found = Pick(children, parts[i]);
			}
			if (found != null)
				return found;
			List<GameObject> named = new List<GameObject>();
			foreach (GameObject root in Host.Roots)
				Collect(root.transform, path, named);
			if (named.Count == 1)
				return named[0];
			throw new ArgumentException(named.Count == 0 ? "no active object at " + path : named.Count + " active objects named " + path);
		}

		// What OnGUI drew under the name after the last '/' for the object at the path before it
		// (null when no active object is there or it drew no such control).
		public static GuiControl FindGui(string path)
		{
			int slash = path.TrimEnd('/').LastIndexOf('/');
			if (slash <= 0)
				return null;
			GameObject owner;
			try
			{
				owner = Find(path.Substring(0, slash));
			}
			catch (ArgumentException)
			{
				return null;
			}
			foreach (GuiControl c in Host.GuiDrawn)
				if (c.owner == owner && c.name == path.Substring(slash + 1))
					return c;
			return null;
		}

		static GameObject Pick(IEnumerable<GameObject> objects, string part)
		{
			int n = 1;
			int hash = part.LastIndexOf('#');
			if (hash > 0 && int.TryParse(part.Substring(hash + 1), out n))
				part = part.Substring(0, hash);
			foreach (GameObject go in objects)
				if (go.activeInHierarchy && go.name == part && --n == 0)
					return go;
			return null;
		}

		static void Collect(Transform t, string name, List<GameObject> found)
		{
			if (!t.gameObject.activeInHierarchy)
				return;
			if (t.name == name)
				found.Add(t.gameObject);
			foreach (Transform c in t)
				Collect(c, name, found);
		}

		public static string Tree()
		{
			StringBuilder sb = new StringBuilder();
			foreach (GameObject root in Host.Roots)
				Write(sb, root.transform, 0);
			return sb.ToString();
		}

		static void Write(StringBuilder sb, Transform t, int depth)
		{
			if (!t.gameObject.activeInHierarchy)
				return;
			sb.Append(' ', depth * 2).Append(t.name);
			List<string> comps = new List<string>();
			foreach (Component c in t.GetComponents<Component>())
			{
				if (c is Transform)
					continue;
				string s = c.GetType().Name;
				if (c is UIInput)
					s += " value=\"" + ((UIInput)c).text + "\"";
				else if (c is UILabel)
					s += " text=\"" + ((UILabel)c).text + "\"";
				else if (c is UISprite)
					s += " sprite=" + ((UISprite)c).spriteName;
				else if (c is UICheckbox)
					s += " checked=" + ((UICheckbox)c).isChecked;
				comps.Add(s);
			}
			if (comps.Count > 0)
				sb.Append(" [").Append(string.Join(", ", comps)).Append(']');
			sb.Append('\n');
			foreach (GuiControl g in Host.GuiDrawn)
				if (g.owner == t.gameObject)
					sb.Append(' ', depth * 2 + 2).Append(g.name).Append(" [GUI.").Append(g.kind).Append(g.kind == "TextField" ? " value=\"" + g.text + "\"]\n" : "]\n");
			foreach (Transform c in t)
				Write(sb, c, depth + 1);
		}
	}
}
