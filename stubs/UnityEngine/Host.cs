// Stand-in for the Unity player loop, and the handle that the example and the tests drive: the
// scenes in build order, one frame at a time, clicks, keys, tilt, and the screen as text.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;

namespace UnityEngine
{
	public static class Host
	{
		class Routine
		{
			public Component owner;
			public IEnumerator body;
			public int frame;
			public double until;
		}

		class Pointer
		{
			public string label;
			public float x, y;
		}

		internal static readonly List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Object> doomed = new List<Object>();
		static readonly List<Routine> routines = new List<Routine>();
		static readonly Dictionary<Tuple<Type, string>, MethodInfo> methods = new Dictionary<Tuple<Type, string>, MethodInfo>();
		static HashSet<Tuple<Collider, Collider>> touching = new HashSet<Tuple<Collider, Collider>>();
		static List<Component> waking;
		static readonly List<string> drawn = new List<string>();
		static Pointer click, nextClick;
		static KeyCode nextKey;
		static int frame, repeats;
		static string lastText;
		internal static bool quit;
		internal static string prefsPath = "playerprefs.txt";

		// Where log lines go as they happen; Log keeps them all.
		public static Action<string> Output = Console.WriteLine;
		public static readonly List<string> Log = new List<string>();

		public static string PrefsPath { get { return prefsPath; } set { prefsPath = value; } }
		public static bool Quit { get { return quit; } }
		public static string Scene { get { return scenes[Application.level].Key; } }

		// Adds a scene at the end of the build order, or replaces the one of that name.
		public static void AddScene(string name, Action build)
		{
			int index = scenes.FindIndex(s => s.Key == name);
			if (index < 0)
				scenes.Add(new KeyValuePair<string, Action>(name, build));
			else
				scenes[index] = new KeyValuePair<string, Action>(name, build);
		}

		// A fresh player: nothing loaded, the clock at 0, no input, default volume and time scale.
		public static void Reset()
		{
			LoadNow(-1);
			drawn.Clear();
			Log.Clear();
			Social.boards.Clear();
			Time.now = 0;
			Time.timeScale = 1;
			AudioListener.volume = 1;
			Input.acceleration = Vector3.zero;
			Random.source = new System.Random(7);
			quit = false;
			lastText = null;
		}

		// Loads at once; false when the scene is not in the build.
		public static bool Load(string name)
		{
			Application.LoadLevel(name);
			if (Application.next == null)
				return false;
			EndFrame();
			return true;
		}

		// Takes an object out of the scene as a template for Instantiate: it is not run, found or hit.
		public static GameObject Prefab(GameObject template)
		{
			foreach (var o in template.Tree())
			{
				objects.Remove(o);
				if (waking != null)
					waking.RemoveAll(c => c.gameObject == o);
			}
			return template;
		}

		public static void Click(string label)
		{
			nextClick = new Pointer { label = label };
		}

		public static void Click(float x, float y)
		{
			nextClick = new Pointer { x = x, y = y };
		}

		public static void Press(KeyCode key)
		{
			nextKey = key;
		}

		public static void Tilt(float amount)
		{
			Input.acceleration = new Vector3(amount, amount, 0);
		}

		public static void Run(float seconds)
		{
			for (int i = (int)Math.Round(seconds * 60); i > 0 && !quit; i--)
				Frame();
			Flush();
		}

		public static void Frame()
		{
			frame++;
			Input.down = nextKey;
			nextKey = KeyCode.None;
			click = nextClick;
			nextClick = null;
			foreach (var b in Live<MonoBehaviour>().Where(b => !b.started && b.isEnabled))
			{
				b.started = true;
				Call(b, "Start", null);
			}
			Triggers();
			Each("Update");
			foreach (var r in routines.ToList())
				Step(r, false);
			Each("LateUpdate");
			drawn.Clear();
			foreach (var b in Live<MonoBehaviour>().Where(b => b.started && b.isEnabled))
			{
				GUI.offset = Vector3.zero;
				GUILayout.x = GUILayout.y = GUILayout.rowHeight = 0;
				Call(b, "OnGUI", null);
			}
			if (click != null)
				Write("nothing to click at " + (click.label != null ? "\"" + click.label + "\"" : click.x + "," + click.y));
			Input.down = KeyCode.None;
			EndFrame();
			Time.now += Time.deltaTime;
		}

		static void Each(string message)
		{
			foreach (var b in Live<MonoBehaviour>())
				if (b.started && b.isEnabled && b.gameObject.activeInHierarchy)
					Call(b, message, null);
		}

		internal static List<T> Live<T>() where T : Component
		{
			return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<T>()).Where(c => !c.destroyed).ToList();
		}

		// Boxes that begin to overlap send OnTriggerEnter to both objects' scripts.
		static void Triggers()
		{
			var boxes = Live<Collider>();
			var now = new HashSet<Tuple<Collider, Collider>>();
			for (int i = 0; i < boxes.Count; i++)
				for (int j = i + 1; j < boxes.Count; j++)
					if (boxes[i].Overlaps(boxes[j]))
					{
						var pair = Tuple.Create(boxes[i], boxes[j]);
						now.Add(pair);
						if (!touching.Contains(pair))
						{
							foreach (var c in boxes[i].gameObject.components.OfType<MonoBehaviour>().ToList())
								Call(c, "OnTriggerEnter", boxes[j]);
							foreach (var c in boxes[j].gameObject.components.OfType<MonoBehaviour>().ToList())
								Call(c, "OnTriggerEnter", boxes[i]);
						}
					}
			touching = now;
		}

		// Calls a message method by name, private ones too; false when the script has none.
		internal static bool Call(Component target, string name, object argument)
		{
			var key = Tuple.Create(target.GetType(), name);
			MethodInfo method;
			if (!methods.TryGetValue(key, out method))
				methods[key] = method = target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).FirstOrDefault(m => m.Name == name);
			if (method == null)
				return false;
			try
			{
				method.Invoke(target, method.GetParameters().Length == 0 ? null : new[] { argument });
			}
			catch (TargetInvocationException e)
			{
				Report(e.InnerException);
			}
			return true;
		}

		// As in Unity, a script's exception is logged and the frame goes on.
		static void Report(Exception e)
		{
			Write("error: " + e.GetType().Name + ": " + e.Message + " " + (e.StackTrace ?? "").Split('\n')[0].Trim());
		}

		internal static void Awake(Component c)
		{
			if (waking != null)
				waking.Add(c);
			else
				Call(c, "Awake", null);
		}

		internal static void StartCoroutine(Component owner, IEnumerator body)
		{
			var r = new Routine { owner = owner, body = body };
			routines.Add(r);
			Step(r, true);
		}

		// A number or null waits a frame; WaitForSeconds waits scaled time. An inactive or destroyed
		// owner ends the routine.
		static void Step(Routine r, bool first)
		{
			if (r.owner.destroyed || !r.owner.gameObject.activeInHierarchy)
			{
				routines.Remove(r);
				return;
			}
			if (!first && (r.frame == frame || Time.now + 1e-6 < r.until))
				return;
			bool more;
			try
			{
				more = r.body.MoveNext();
			}
			catch (Exception e)
			{
				Report(e);
				more = false;
			}
			if (!more)
			{
				routines.Remove(r);
				return;
			}
			r.frame = frame;
			var wait = r.body.Current as WaitForSeconds;
			r.until = wait == null ? 0 : Time.now + wait.seconds;
		}

		static void EndFrame()
		{
			foreach (var o in doomed.ToList())
			{
				var g = o as GameObject;
				if (g == null)
				{
					o.destroyed = true;
					((Component)o).gameObject.components.Remove((Component)o);
					continue;
				}
				if (g.transform.parent != null)
					g.transform.parent.children.Remove(g.transform);
				foreach (var x in g.Tree().ToList())
					Kill(x);
			}
			doomed.Clear();
			if (Application.next != null)
			{
				int next = Application.next.Value;
				Application.next = null;
				LoadNow(next);
			}
		}

		static void Kill(GameObject g)
		{
			g.destroyed = true;
			foreach (var c in g.components)
				c.destroyed = true;
			objects.Remove(g);
		}

		// Every object goes, then the scene's builder runs and Awake follows once its fields are set.
		static void LoadNow(int index)
		{
			foreach (var o in objects.ToList())
				Kill(o);
			routines.Clear();
			touching.Clear();
			doomed.Clear();
			Application.next = null;
			if (index < 0)
				return;
			Application.level = index;
			Write("scene " + scenes[index].Key);
			waking = new List<Component>();
			scenes[index].Value();
			var list = waking;
			waking = null;
			foreach (var c in list)
				Call(c, "Awake", null);
		}

		internal static bool Control(string kind, string label, Rect r, bool clickable, int size = 0)
		{
			drawn.Add(kind + " \"" + label.Replace("\n", " ") + "\" " + r + (size > 0 ? " size " + size : ""));
			bool hit = clickable && click != null && (click.label != null ? click.label == label : r.Contains(click.x, click.y));
			if (hit)
				click = null;
			return hit;
		}

		// Log lines carry the game time; a line said again and again is printed once with a count.
		internal static void Write(string text)
		{
			string line = "[" + Time.time.ToString("0.00", CultureInfo.InvariantCulture) + "] " + text;
			Log.Add(line);
			if (text == lastText)
			{
				repeats++;
				return;
			}
			Flush();
			lastText = text;
			Output(line);
		}

		static void Flush()
		{
			if (repeats > 0)
				Output("  (said " + repeats + " more times)");
			repeats = 0;
		}

		// The scene, what the last OnGUI drew, and the enabled HUD texts and textures.
		public static string ScreenText()
		{
			var s = new StringBuilder("scene " + Scene + "  time " + Time.time.ToString("0.00", CultureInfo.InvariantCulture) + "  timeScale " + Time.timeScale + "  volume " + AudioListener.volume + "\n");
			foreach (var d in drawn)
				s.Append("  " + d + "\n");
			foreach (var t in Live<GUIText>().Where(t => t.isEnabled))
				s.Append("  text " + t.name + " \"" + t.text + "\" size " + t.fontSize + "\n");
			foreach (var t in Live<GUITexture>().Where(t => t.isEnabled))
				s.Append("  texture " + t.name + " " + (t.texture ? t.texture.name : "none") + " alpha " + t.color.a.ToString("0.##", CultureInfo.InvariantCulture) + " at " + t.transform.position + "\n");
			return s.ToString();
		}

		// Every object of that name: position, rotation, active flag and renderer state.
		public static string Where(string name)
		{
			var found = objects.Where(g => g.name == name).Select(o =>
			{
				var r = o.GetComponent<Renderer>();
				return name + " at " + o.transform.position + " turned " + o.transform.eulerAngles + (o.activeInHierarchy ? " active" : " inactive") + (r == null ? "" : r.enabled ? " shown " + r.material.color : " hidden");
			});
			return found.Any() ? string.Join("\n", found) : "no object " + name;
		}
	}
}
