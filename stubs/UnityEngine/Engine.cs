// Stand-in for Unity's runtime services that the scripts call: time, input, screen, scene loading,
// logging, saved prefs, box-collider physics, renderers, cameras and sound (which is only logged).
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	// Sixty fixed frames a second.
	public static class Time
	{
		public static float timeScale = 1;
		internal static double now;

		public static float deltaTime { get { return timeScale / 60f; } }
		public static float time { get { return (float)now; } }
	}

	public enum KeyCode { None, Escape }

	public struct Touch
	{
	}

	public static class Input
	{
		internal static KeyCode down;
		public static Vector3 acceleration;

		public static bool GetKeyDown(KeyCode key)
		{
			return down == key;
		}
	}

	public static class Screen
	{
		public static int width = 1280, height = 720, sleepTimeout;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public static class Cursor
	{
		public static bool visible;
	}

	public struct Resolution
	{
	}

	public static class Application
	{
		internal static int level;
		internal static int? next;

		public static int loadedLevel { get { return level; } }

		// Loads at the end of the frame.
		public static void LoadLevel(string name)
		{
			int index = Host.scenes.FindIndex(s => s.Key == name);
			if (index < 0)
				Host.Write("error: scene '" + name + "' is not in the build; nothing loaded");
			else
				next = index;
		}

		public static void LoadLevel(int index)
		{
			next = index;
		}

		public static void Quit()
		{
			Host.Write("quit");
			Host.quit = true;
		}

		public static void OpenURL(string url)
		{
			Host.Write("open URL " + url);
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Host.Write(message + "");
		}

		// There is no renderer to draw on.
		public static void DrawRay(Vector3 start, Vector3 dir)
		{
		}
	}

	// Kept in a file of "key=value" lines, so saved values outlive the program.
	public static class PlayerPrefs
	{
		static Dictionary<string, int> Read()
		{
			return File.Exists(Host.prefsPath) ? File.ReadAllLines(Host.prefsPath).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1])) : new Dictionary<string, int>();
		}

		public static int GetInt(string key)
		{
			int value;
			return Read().TryGetValue(key, out value) ? value : 0;
		}

		public static void SetInt(string key, int value)
		{
			var prefs = Read();
			prefs[key] = value;
			File.WriteAllLines(Host.prefsPath, prefs.Select(p => p.Key + "=" + p.Value));
		}
	}

	// A box of the given size centred on the object, not turned with it.
	public class Collider : Component
	{
		public Vector3 size = Vector3.one;

		internal bool Inside(Vector3 p, int axis)
		{
			float c = At(transform.position, axis), half = At(size, axis) / 2;
			return At(p, axis) > c - half && At(p, axis) < c + half;
		}

		internal static float At(Vector3 v, int axis)
		{
			return axis == 0 ? v.x : axis == 1 ? v.y : v.z;
		}

		internal bool Overlaps(Collider other)
		{
			for (int axis = 0; axis < 3; axis++)
				if (System.Math.Abs(At(transform.position, axis) - At(other.transform.position, axis)) >= (At(size, axis) + At(other.size, axis)) / 2)
					return false;
			return true;
		}
	}

	public struct Ray
	{
		internal Vector3 origin, direction;

		public Ray(Vector3 origin, Vector3 direction)
		{
			this.origin = origin;
			this.direction = direction.normalized;
		}
	}

	public struct RaycastHit
	{
		public Collider collider;
	}

	public static class Physics
	{
		// The nearest box the ray enters within distance; a box holding the origin is not hit.
		public static bool Raycast(Ray ray, out RaycastHit hit, float distance)
		{
			hit = new RaycastHit();
			float best = distance;
			foreach (var box in Host.Live<Collider>())
			{
				if (box.Inside(ray.origin, 0) && box.Inside(ray.origin, 1) && box.Inside(ray.origin, 2))
					continue;
				float enter = 0, exit = float.MaxValue;
				for (int axis = 0; axis < 3 && enter <= exit; axis++)
				{
					float o = Collider.At(ray.origin, axis), d = Collider.At(ray.direction, axis);
					float lo = Collider.At(box.transform.position, axis) - Collider.At(box.size, axis) / 2, hi = lo + Collider.At(box.size, axis);
					if (d == 0)
					{
						if (o <= lo || o >= hi)
							exit = -1;
						continue;
					}
					float t1 = (lo - o) / d, t2 = (hi - o) / d;
					enter = System.Math.Max(enter, System.Math.Min(t1, t2));
					exit = System.Math.Min(exit, System.Math.Max(t1, t2));
				}
				if (enter <= exit && enter <= best)
				{
					best = enter;
					hit.collider = box;
				}
			}
			return hit.collider != null;
		}
	}

	public class Material
	{
		public Color color = Color.white;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new Material();
	}

	public class MeshRenderer : Renderer
	{
	}

	public class Camera : Behaviour
	{
		public Color backgroundColor = Color.black;

		// The active camera tagged MainCamera.
		public static Camera main
		{
			get { return Host.Live<Camera>().FirstOrDefault(c => c.tag == "MainCamera"); }
		}
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	// Sound is only logged, with a word when the listener is muted.
	public class AudioSource : Behaviour
	{
		public void Play()
		{
			Host.Write("sound " + name + (AudioListener.volume == 0 ? " (muted)" : ""));
		}

		public void PlayDelayed(float delay)
		{
			Host.StartCoroutine(this, PlayLater(delay));
		}

		IEnumerator PlayLater(float delay)
		{
			yield return new WaitForSeconds(delay);
			Play();
		}
	}
}
