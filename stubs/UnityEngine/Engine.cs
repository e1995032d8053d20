// Stand-in for the Unity engine (not rebuilt): objects, components, scripts and the frame loop,
// doing just enough for the game's scripts to run in the console player.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string ownName;
		public virtual string name { get { return ownName; } set { ownName = value; } }

		// Clones the object with copies of its components, named "NAME(Clone)", into the loaded scene.
		public static T Instantiate<T>(T original) where T : Object
		{
			GameObject source = Owner(original);
			GameObject clone = new GameObject(source.name + "(Clone)");
			clone.components.Clear();
			foreach (Component c in source.components)
			{
				// Copies are shallow: fields pointing at the original's components still point
				// there, unlike Unity, which repoints them to the clone.
				Component copy = (Component)c.MemberwiseClone();
				copy.gameObject = clone;
				if (copy is MonoBehaviour script) script.started = false;
				clone.components.Add(copy);
			}
			clone.transform = (Transform)clone.components[0];
			Engine.objects.Add(clone);
			if (original is GameObject) return (T)(Object)clone;
			return (T)(Object)clone.components[source.components.IndexOf((Component)(Object)original)];
		}

		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			T clone = Instantiate(original);
			Transform t = Owner(clone).transform;
			t.position = position;
			t.rotation = rotation;
			return clone;
		}

		// The object itself, or the one a component is on.
		static GameObject Owner(Object obj)
		{
			return obj as GameObject ?? ((Component)obj).gameObject;
		}

		// Removes the object once the frame's Updates are done, or at the end of the frame.
		public static void Destroy(Object obj)
		{
			// Only whole objects can be destroyed here; passing a component fails the cast, while
			// Unity would remove just that component.
			Engine.doomed.Add((GameObject)obj);
		}
	}

	public sealed class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		public Transform transform { get; internal set; }

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (Component c in components)
				if (c is T found) return found;
			return null;
		}

		public static GameObject Find(string name)
		{
			return Engine.objects.FirstOrDefault(o => o.name == name);
		}

		public void SendMessage(string methodName, object value)
		{
			// A method no script has is silently skipped here, while Unity's SendMessage logs an
			// error by default.
			foreach (MonoBehaviour script in components.OfType<MonoBehaviour>().ToList())
				Engine.Call(script, methodName, value);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);

		// Turns about z by eulers.z degrees (the only axis a 2D game turns on).
		public void Rotate(Vector3 eulers)
		{
			// Only z is applied; x and y are ignored, unlike Unity's Rotate.
			float half = eulers.z * (float)Math.PI / 360;
			float s = (float)Math.Sin(half), c = (float)Math.Cos(half);
			Quaternion q = rotation;
			rotation = new Quaternion(q.x * c + q.y * s, q.y * c - q.x * s, q.w * s + q.z * c, q.w * c - q.z * s);
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public static void print(object message)
		{
			Engine.Log("" + message);
		}

		// Runs to the first yield now, then on each frame: WaitForSeconds waits in scaled time.
		public void StartCoroutine(IEnumerator routine)
		{
			Engine.Step(new Engine.Routine { owner = this, body = routine });
		}
	}

	public sealed class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	// The player loop: scenes, frames, scripts' callbacks, coroutines, physics, sound time and what the GUI drew.
	internal static class Engine
	{
		internal class Routine { public MonoBehaviour owner; public IEnumerator body; public float until; }
		internal class Drawn { public string kind, text; public Rect rect, clip; public float angle; }

		internal static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		internal static List<GameObject> objects = new List<GameObject>();
		internal static readonly List<GameObject> doomed = new List<GameObject>();
		static List<Routine> routines = new List<Routine>();
		static HashSet<(Rigidbody2D, BoxCollider2D)> touching = new HashSet<(Rigidbody2D, BoxCollider2D)>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		internal static string scene, pendingScene;
		internal static Camera mainCamera;
		internal static bool quit;
		internal static TextWriter output = Console.Out;

		internal static float time, deltaTime, timeScale = 1;
		internal static Vector2 pointer;
		internal static bool held, pressed, released;
		internal static KeyCode? key;
		internal static Touch[] touches = new Touch[0];

		internal static List<Drawn> drawn = new List<Drawn>(), lastDrawn = new List<Drawn>();
		internal static Vector2 guiOffset;
		internal static Rect guiClip, screen = new Rect(0, 0, Screen.width, Screen.height);
		internal static float guiAngle;
		static bool taken;

		internal static void Log(string line)
		{
			output.WriteLine(line);
		}

		// A new run of the game: nothing kept from an earlier one.
		internal static void Reset()
		{
			PlayerPrefs.values.Clear();
			Social.scores.Clear();
			time = 0;
			timeScale = 1;
			quit = false;
			AudioListener.pause = false;
			held = false;
		}

		internal static void Load(string name)
		{
			objects = new List<GameObject>();
			routines = new List<Routine>();
			touching = new HashSet<(Rigidbody2D, BoxCollider2D)>();
			doomed.Clear();
			lastDrawn = new List<Drawn>();
			scene = name;
			scenes[name]();
			mainCamera = objects.Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null);
			Log("scene: " + name);
		}

		internal static void Frame()
		{
			// Every frame lasts exactly 1/60 s of scaled time, unlike Unity's measured frame time.
			deltaTime = timeScale / 60f;
			time += deltaTime;
			// Start runs before a script's first Update: here, and below for what a Start laid out.
			foreach (MonoBehaviour script in Scripts()) Begin(script);
			Physics();
			foreach (MonoBehaviour script in Scripts())
			{
				Begin(script);
				Call(script, "Update", null);
			}
			Sweep();
			foreach (Routine r in routines.ToList())
				if (objects.Contains(r.owner.gameObject) && time >= r.until) Step(r);
			foreach (AudioSource source in Components<AudioSource>())
				if (source.playing && !source.paused && !AudioListener.pause && source.clip.length > 0)
					source.time = (source.time + 1 / 60f) % source.clip.length;
			drawn = new List<Drawn>();
			taken = false;
			foreach (MonoBehaviour script in Scripts().Where(s => s.started))
			{
				guiOffset = Vector2.zero;
				guiClip = screen;
				guiAngle = 0;
				Call(script, "OnGUI", null);
			}
			lastDrawn = drawn;
			pressed = released = false;
			key = null;
			touches = new Touch[0];
			Sweep();
			if (pendingScene != null)
			{
				string next = pendingScene;
				pendingScene = null;
				Load(next);
			}
		}

		static List<MonoBehaviour> Scripts()
		{
			return Components<MonoBehaviour>();
		}

		internal static List<T> Components<T>() where T : Component
		{
			return objects.SelectMany(o => o.components.OfType<T>()).ToList();
		}

		static void Begin(MonoBehaviour script)
		{
			if (script.started) return;
			script.started = true;
			Call(script, "Start", null);
		}

		static void Sweep()
		{
			foreach (GameObject o in doomed) objects.Remove(o);
			doomed.Clear();
		}

		// Calls the script's method of that name, if it has one; an exception is printed, as Unity logs it.
		internal static void Call(MonoBehaviour script, string name, object argument)
		{
			(Type, string) id = (script.GetType(), name);
			if (!methods.TryGetValue(id, out MethodInfo method))
				methods[id] = method = script.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method == null) return;
			try
			{
				method.Invoke(script, method.GetParameters().Length == 0 ? null : new[] { argument });
			}
			catch (TargetInvocationException e)
			{
				Log("Exception in " + id.Item1 + "." + name + ": " + e.InnerException);
			}
		}

		internal static void Step(Routine r)
		{
			routines.Remove(r);
			if (!r.body.MoveNext()) return;
			r.until = time + (r.body.Current is WaitForSeconds wait ? wait.seconds : 0);
			routines.Add(r);
		}

		// Bodies turn by their angular velocity, which slows to exactly 0; non-kinematic ones fall and move,
		// and when their box starts to overlap another enabled box they stop and both objects' scripts are told.
		static void Physics()
		{
			if (deltaTime == 0) return;
			HashSet<(Rigidbody2D, BoxCollider2D)> now = new HashSet<(Rigidbody2D, BoxCollider2D)>();
			List<BoxCollider2D> boxes = Components<BoxCollider2D>().Where(b => b.enabled).ToList();
			foreach (Rigidbody2D body in Components<Rigidbody2D>())
			{
				if (body.angularVelocity != 0)
				{
					body.transform.Rotate(new Vector3(0, 0, body.angularVelocity * deltaTime));
					body.angularVelocity -= body.angularVelocity * 2 * deltaTime;
					if (Math.Abs(body.angularVelocity) < 1) body.angularVelocity = 0;
				}
				if (body.isKinematic) continue;
				body.velocity = body.velocity + Physics2D.gravity * body.gravityScale * deltaTime;
				body.transform.position = body.transform.position + (Vector3)(body.velocity * deltaTime);
				BoxCollider2D own = body.GetComponent<BoxCollider2D>();
				if (own == null || !own.enabled) continue;
				foreach (BoxCollider2D other in boxes.Where(b => b != own && Overlap(own, b)))
				{
					now.Add((body, other));
					if (touching.Contains((body, other))) continue;
					body.velocity = Vector2.zero;
					Tell(body.gameObject, other.gameObject);
					Tell(other.gameObject, body.gameObject);
				}
			}
			touching = now;
		}

		static bool Overlap(BoxCollider2D a, BoxCollider2D b)
		{
			// Overlap uses renderer bounds, not the collider's own size as in Unity.
			Bounds p = a.GetComponent<Renderer>().bounds, q = b.GetComponent<Renderer>().bounds;
			return Math.Abs(p.center.x - q.center.x) < (p.size.x + q.size.x) / 2
				&& Math.Abs(p.center.y - q.center.y) < (p.size.y + q.size.y) / 2;
		}

		static void Tell(GameObject o, GameObject other)
		{
			o.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = other });
		}

		// Records a label or button (moved and clipped by the scroll view it is in) and tells whether the pointer
		// is on it where it shows; the first such button of the frame takes the pointer, so later ones are not on it.
		internal static bool Draw(string kind, Rect rect, string text)
		{
			rect.x += guiOffset.x;
			rect.y += guiOffset.y;
			drawn.Add(new Drawn { kind = kind, rect = rect, clip = guiClip, text = text, angle = guiAngle });
			bool on = kind == "button" && !taken && rect.Contains(pointer) && guiClip.Contains(pointer);
			taken |= on;
			return on;
		}
	}
}
