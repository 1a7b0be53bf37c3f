// Stand-in for the Unity engine (the host program): immediate GUI, headless. What each OnGUI draws is
// kept in Host.drawn; a button is true when the frame's click falls inside it and its group.
using System.Collections.Generic;

namespace UnityEngine
{
	public class GUISkin : Object { }

	public enum TextAnchor { MiddleCenter = 4 }

	public class GUIStyleState
	{
		public Color textColor;
	}

	public class GUIStyle
	{
		public string name = "";
		public Font font;
		public int fontSize;
		public TextAnchor alignment;
		public GUIStyleState normal = new GUIStyleState();
		public static implicit operator GUIStyle(string name) { return new GUIStyle { name = name }; }
	}

	public class Event
	{
		public static Event current { get; } = new Event();
		// GUI space (origin top left), relative to the current group.
		public Vector2 mousePosition
		{
			get { return new Vector2(Input.mousePosition.x - GUI.group.x, Screen.height - Input.mousePosition.y - GUI.group.y); }
		}
	}

	public static class GUI
	{
		public static Color color = Color.white;
		public static int depth;
		public static GUISkin skin;
		static readonly Stack<Rect> groups = new Stack<Rect>();
		internal static Rect group;

		// Each OnGUI starts with the default colour and no group.
		internal static void Begin()
		{
			color = Color.white;
			groups.Clear();
			group = new Rect(0, 0, Screen.width, Screen.height);
		}

		public static void BeginGroup(Rect position, string text, GUIStyle style)
		{
			groups.Push(group);
			group = new Rect(group.x + position.x, group.y + position.y, position.width, position.height);
			Draw("group", text, new Rect(0, 0, position.width, position.height));
		}
		public static void EndGroup() { group = groups.Pop(); }

		public static bool Button(Rect position, string text) { return Draw("button", text, position) && Clicked(position); }
		public static bool Button(Rect position, Texture image) { return Draw("button", Name(image), position) && Clicked(position); }
		public static void Label(Rect position, string text) { Draw("label", text, position); }
		public static void Label(Rect position, Texture image) { Draw("label", Name(image), position); }
		public static void Label(Rect position, string text, GUIStyle style) { Draw("label", text, position); }
		public static void DrawTexture(Rect position, Texture image) { Draw("texture", Name(image), position); }

		static string Name(Texture image) { return image ? image.name : ""; }

		// Kept only where it shows inside the group, which clips.
		static bool Draw(string kind, string text, Rect r)
		{
			if (r.x + r.width <= 0 || r.y + r.height <= 0 || r.x >= group.width || r.y >= group.height) return false;
			Host.drawn.Add(kind + " \"" + text + "\" " + new Rect(group.x + r.x, group.y + r.y, r.width, r.height) + (color.a < 1 ? " alpha " + color.a.ToString("0.00") : ""));
			return true;
		}

		static bool Clicked(Rect r)
		{
			Vector2 p = Event.current.mousePosition;
			return Input.up && r.Contains(p) && new Rect(0, 0, group.width, group.height).Contains(p);
		}
	}
}
