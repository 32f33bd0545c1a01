// Stand-in for the iTween tweening library: MoveBy, RotateBy, ValueTo and the camera fade,
// written from the game's calls. One tween per iTween component on the target object.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear, easeInOutExpo, easeInOutBack, easeOutElastic, easeInElastic }

	enum Kind { Move, Rotate, Value }

	static GameObject fade;

	Kind kind;
	EaseType ease;
	bool pingPong, back;
	float duration, wait, elapsed;
	float ax, ay, az;	// MoveBy / RotateBy amounts
	float last;	// eased fraction already applied (MoveBy / RotateBy)
	object from, to;
	string onUpdate, onComplete;

	/// <summary>Key/value pairs into a Hashtable whose keys ignore case.</summary>
	public static Hashtable Hash(params object[] args)
	{
		Hashtable h = new Hashtable(StringComparer.OrdinalIgnoreCase);
		for (int i = 0; i + 1 < args.Length; i += 2)
			h[args[i]] = args[i + 1];
		return h;
	}

	/// <summary>Moves by x/y/z in the object's local space.</summary>
	public static void MoveBy(GameObject target, Hashtable args)
	{
		Launch(target, args, Kind.Move);
	}

	/// <summary>Rotates by x/y/z full turns in local space.</summary>
	public static void RotateBy(GameObject target, Hashtable args)
	{
		Launch(target, args, Kind.Rotate);
	}

	/// <summary>Sends "onupdate" the value between "from" and "to" (numbers or Rects).</summary>
	public static void ValueTo(GameObject target, Hashtable args)
	{
		Launch(target, args, Kind.Value);
	}

	static void Launch(GameObject target, Hashtable args, Kind kind)
	{
		iTween t = target.AddComponent<iTween>();
		t.kind = kind;
		t.duration = Num(args["time"], 1f);
		t.wait = Num(args["delay"], 0f);
		t.ease = ParseEase(args["easetype"]);
		object loop = args["looptype"];
		t.pingPong = loop != null && string.Equals(loop.ToString(), "pingPong", StringComparison.OrdinalIgnoreCase);
		t.ax = Num(args["x"], 0f);
		t.ay = Num(args["y"], 0f);
		t.az = Num(args["z"], 0f);
		t.from = args["from"];
		t.to = args["to"];
		t.onUpdate = args["onupdate"] as string;
		t.onComplete = args["oncomplete"] as string;
	}

	static float Num(object o, float otherwise)
	{
		return o == null ? otherwise : Convert.ToSingle(o);
	}

	static EaseType ParseEase(object o)
	{
		if (o is EaseType) return (EaseType)o;
		EaseType e;
		if (o != null && Enum.TryParse(o.ToString(), true, out e)) return e;
		return EaseType.linear;
	}

	void Update()
	{
		float dt = Time.deltaTime;
		if (wait > 0f)
		{
			wait -= dt;
			if (wait > 0f) return;
			dt = -wait;
			wait = 0f;
		}
		elapsed += dt;
		float p = duration > 0f ? Math.Min(1f, elapsed / duration) : 1f;
		float q = back ? 1f - p : p;
		Apply(q <= 0f || q >= 1f ? q : Ease(ease, q));
		if (p < 1f) return;
		if (pingPong)
		{
			back = !back;
			elapsed = Math.Max(0f, elapsed - duration);
			return;
		}
		enabled = false;
		if (onComplete != null) gameObject.SendMessage(onComplete, null);
		Destroy(this);
	}

	void Apply(float f)
	{
		if (kind == Kind.Value)
		{
			if (onUpdate != null) gameObject.SendMessage(onUpdate, Value(f));
			return;
		}
		float k = f - last;
		last = f;
		if (kind == Kind.Move) transform.Translate(ax * k, ay * k, az * k);
		else transform.Rotate(ax * k * 360f, ay * k * 360f, az * k * 360f);
	}

	object Value(float f)
	{
		if (to is Rect)
		{
			if (f == 1f) return to;
			Rect a = (Rect)from, b = (Rect)to;
			return new Rect(Lerp(a.x, b.x, f), Lerp(a.y, b.y, f), Lerp(a.width, b.width, f), Lerp(a.height, b.height, f));
		}
		float x = Convert.ToSingle(from), y = Convert.ToSingle(to);
		if (f == 1f) return y;
		return Lerp(x, y, f);
	}

	// Unclamped, so overshooting curves go past the ends.
	static float Lerp(float a, float b, float f)
	{
		return a + (b - a) * f;
	}

	static float Ease(EaseType e, float t)
	{
		const double over = 1.70158 * 1.525;
		const double turn = 2 * Math.PI / 3;
		double u = 2 * t;
		switch (e)
		{
			case EaseType.easeInOutExpo:
				return (float)(t < 0.5f ? Math.Pow(2, 20 * t - 10) / 2 : 1 - Math.Pow(2, 10 - 20 * t) / 2);
			case EaseType.easeInOutBack:
				if (t < 0.5f) return (float)(u * u * ((over + 1) * u - over) / 2);
				u -= 2;
				return (float)((u * u * ((over + 1) * u + over) + 2) / 2);
			case EaseType.easeOutElastic:
				return (float)(Math.Pow(2, -10 * t) * Math.Sin((10 * t - 0.75) * turn) + 1);
			case EaseType.easeInElastic:
				return (float)(-Math.Pow(2, 10 * t - 10) * Math.Sin((10 * t - 10.75) * turn));
			default:
				return t;
		}
	}

	// "onupdate" target of the fade tweens; SendMessage reaches this component.
	void FadeAlpha(float a)
	{
		SetAlpha(gameObject, a);
	}

	static void SetAlpha(GameObject go, float a)
	{
		GUITexture g = go.GetComponent<GUITexture>();
		Color c = g.color;
		g.color = new Color(c.r, c.g, c.b, a);
	}

	/// <summary>The full-screen black fade; reused while it is alive.</summary>
	public static GameObject CameraFadeAdd()
	{
		if (fade) return fade;
		fade = new GameObject("iTween Camera Fade");
		GUITexture g = fade.AddComponent<GUITexture>();
		Texture2D tex = new Texture2D(1, 1);
		tex.name = "fade";
		g.texture = tex;
		g.color = new Color(0f, 0f, 0f, 0f);
		return fade;
	}

	/// <summary>Sets the fade's alpha to amount, then tweens it to 0.</summary>
	public static void CameraFadeFrom(float amount, float time)
	{
		if (!fade) return;
		SetAlpha(fade, amount);
		ValueTo(fade, Hash("from", amount, "to", 0f, "time", time, "onupdate", "FadeAlpha"));
	}

	/// <summary>Tweens the fade's alpha from where it is to amount.</summary>
	public static void CameraFadeTo(float amount, float time)
	{
		if (!fade) return;
		float a = fade.GetComponent<GUITexture>().color.a;
		ValueTo(fade, Hash("from", a, "to", amount, "time", time, "onupdate", "FadeAlpha"));
	}

	public static void CameraFadeDestroy()
	{
		if (fade) Destroy(fade);
		fade = null;
	}
}
