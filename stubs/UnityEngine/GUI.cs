// Stand-in for Unity's immediate-mode GUI and its HUD components (GUIText, GUITexture). Nothing is
// drawn: each control is recorded for Host's screen text, and a click given to Host makes the
// matching Button or SelectionGrid cell return it.
using System.Linq;

namespace UnityEngine
{
	public class Texture : Object
	{
	}

	// A blank image; only its name tells it apart.
	public class Texture2D : Texture
	{
		public Texture2D(int width, int height)
		{
		}
	}

	public enum ScaleMode { StretchToFill, ScaleAndCrop, ScaleToFit }

	public class GUIStyle
	{
		public int fontSize;

		public static implicit operator GUIStyle(string styleName)
		{
			return new GUIStyle();
		}
	}

	public class GUISkin
	{
		public GUIStyle button = new GUIStyle();
	}

	public class GUIText : Behaviour
	{
		public string text = "";
		public int fontSize;
	}

	public class GUITexture : Behaviour
	{
		public Texture texture;
		public Color color = Color.white;
	}

	public static class GUI
	{
		static GUISkin chosen;
		static readonly GUISkin standard = new GUISkin();
		internal static Vector3 offset;

		// null means the default skin.
		public static GUISkin skin { get { return chosen ?? standard; } set { chosen = value; } }

		public static bool Button(Rect position, string text)
		{
			return Host.Control("button", text, Moved(position), true);
		}

		// Clicked by the texture's name.
		public static bool Button(Rect position, Texture image, GUIStyle style)
		{
			return Host.Control("button", image ? image.name : "", Moved(position), true);
		}

		public static void Label(Rect position, string text, GUIStyle style)
		{
			Host.Control("label", text, Moved(position), false, style.fontSize);
		}

		public static void Box(Rect position, string text)
		{
			Host.Control("box", text, Moved(position), false);
		}

		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend)
		{
			Host.Control("image", image ? image.name : "", Moved(position), false);
		}

		// Controls inside the group are placed relative to its corner.
		public static void BeginGroup(Rect position, string text, GUIStyle style)
		{
			Host.Control("group", text, Moved(position), false);
			offset = new Vector3(offset.x + position.x, offset.y + position.y, offset.z + 1);
		}

		public static void EndGroup()
		{
			offset = new Vector3(0, 0, offset.z - 1);
		}

		// One cell a string, xCount to a row; returns the clicked cell or selected.
		public static int SelectionGrid(Rect position, int selected, string[] texts, int xCount)
		{
			Rect r = Moved(position);
			int rows = (texts.Length + xCount - 1) / xCount;
			for (int i = 0; i < texts.Length; i++)
			{
				var cell = new Rect(r.x + i % xCount * r.width / xCount, r.y + i / xCount * r.height / rows, r.width / xCount, r.height / rows);
				if (Host.Control(i == selected ? "cell*" : "cell", texts[i], cell, true))
					selected = i;
			}
			return selected;
		}

		static Rect Moved(Rect r)
		{
			return new Rect(r.x + offset.x, r.y + offset.y, r.width, r.height);
		}
	}

	// Places each control below the last, or beside it inside a horizontal run.
	public static class GUILayout
	{
		internal static float x, y, rowHeight;
		internal static bool across;

		public static void Label(string text)
		{
			Host.Control("label", text, Next(text), false);
		}

		public static bool Button(string text)
		{
			return Host.Control("button", text, Next(text), true);
		}

		public static void BeginHorizontal()
		{
			across = true;
		}

		public static void EndHorizontal()
		{
			across = false;
			x = 0;
			y += rowHeight;
			rowHeight = 0;
		}

		static Rect Next(string text)
		{
			var lines = text.Split('\n');
			var r = new Rect(x, y, 7 * lines.Max(l => l.Length) + 8, 20 * lines.Length);
			if (across)
			{
				x += r.width;
				rowHeight = System.Math.Max(rowHeight, r.height);
			}
			else
				y += r.height;
			return r;
		}
	}
}
