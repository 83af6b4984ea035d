// Stand-in for the Unity engine's player loop: scenes, Awake/Start/Update/FixedUpdate/OnGUI, Invoke,
// touches and keys. The example registers the scenes and drives the frames.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		const float FixedStep = 0.02f;

		class Pending
		{
			public MonoBehaviour target;
			public string method;
			public float due;
		}

		static readonly List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
		static List<GameObject> objects = new List<GameObject>();
		static readonly List<Pending> invokes = new List<Pending>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		static bool building;
		static int pendingLoad = -1;
		static double fixedTime;

		/// <summary>Game time in seconds since the first scene was loaded.</summary>
		public static double time;
		public static int loadedLevel = -1;
		public static bool quitRequested;
		/// <summary>Runs before each frame; the speed-hack detector stand-in hooks in here.</summary>
		public static event Action FrameStarting;

		public static void AddScene(string name, Action build)
		{
			scenes.Add(new KeyValuePair<string, Action>(name, build));
		}

		public static IEnumerable<GameObject> Objects { get { return objects.Where(o => !o.destroyed); } }

		/// <summary>
		/// Unlike Unity's GameObject.Find, which finds only active objects, this also returns an
		/// inactive one; with several matches it takes the last registered.
		/// </summary>
		public static GameObject Find(string name)
		{
			return objects.LastOrDefault(o => !o.destroyed && o.name == name);
		}

		internal static void Register(GameObject go) { objects.Add(go); }

		internal static void Added(Component c)
		{
			if (!building && c is MonoBehaviour && c.gameObject.activeInHierarchy) Awake((MonoBehaviour)c);
		}

		internal static void Activated(GameObject go)
		{
			if (building || !go.activeInHierarchy) return;
			foreach (Component c in go.components.ToArray())
			{
				if (c is MonoBehaviour) Awake((MonoBehaviour)c);
			}
			foreach (Transform child in go.transform.children.ToArray()) Activated(child.gameObject);
		}

		/// <summary>
		/// Only Awake is sent; Unity also sends OnEnable right after Awake and OnDisable on
		/// deactivation, which this stub never calls.
		/// </summary>
		static void Awake(MonoBehaviour b)
		{
			if (b.awoken || b.destroyed) return;
			b.awoken = true;
			Call(b, "Awake");
		}

		/// <summary>
		/// Takes effect at once and calls no OnDestroy; Unity's Object.Destroy waits until after
		/// the current update loop and then sends OnDestroy.
		/// </summary>
		internal static void Destroy(Object target)
		{
			if (target is Component c)
			{
				c.destroyed = true;
				c.gameObject.components.Remove(c);
			}
			else if (target is GameObject go)
			{
				go.destroyed = true;
			}
		}

		internal static void Invoke(MonoBehaviour target, string method, float delay)
		{
			invokes.Add(new Pending { target = target, method = method, due = (float)(time + delay) });
		}

		internal static void RequestLoad(int index) { pendingLoad = index; }

		internal static void RequestLoad(string name)
		{
			pendingLoad = scenes.FindIndex(s => s.Key == name);
		}

		/// <summary>Destroys the objects of the open scene, builds the scene and awakes its objects.</summary>
		public static void LoadScene(int index)
		{
			foreach (GameObject go in objects) go.destroyed = true;
			objects = new List<GameObject>();
			invokes.Clear();
			loadedLevel = index;
			building = true;
			try
			{
				scenes[index].Value();
			}
			finally
			{
				building = false;
			}
			foreach (GameObject go in objects.ToArray())
			{
				if (!go.activeInHierarchy) continue;
				foreach (Component c in go.components.ToArray())
				{
					if (c is MonoBehaviour) Awake((MonoBehaviour)c);
				}
			}
		}

		/// <summary>Runs frames until the given seconds of game time have passed or the game quits.</summary>
		public static void Run(double seconds)
		{
			double end = time + seconds - 1e-9;
			do
			{
				Frame();
			}
			while (time < end && !quitRequested);
		}

		static List<MonoBehaviour> Live()
		{
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (GameObject go in objects.ToArray())
			{
				if (go.destroyed || !go.activeInHierarchy) continue;
				foreach (Component c in go.components)
				{
					if (c is MonoBehaviour b && b.enabled && b.awoken && !b.destroyed) list.Add(b);
				}
			}
			return list;
		}

		static void Each(string method)
		{
			foreach (MonoBehaviour b in Live())
			{
				if (!b.destroyed && b.enabled && b.gameObject.activeInHierarchy) Call(b, method);
			}
		}

		/// <summary>One frame of 1/targetFrameRate s: Start, FixedUpdate steps, Update, due Invokes, OnGUI.</summary>
		public static void Frame()
		{
			if (FrameStarting != null) FrameStarting();
			int rate = Application.targetFrameRate > 0 ? Application.targetFrameRate : 60;
			float dt = 1f / rate;
			foreach (MonoBehaviour b in Live())
			{
				if (!b.started)
				{
					b.started = true;
					Call(b, "Start");
				}
			}
			time += dt;
			while (fixedTime + FixedStep <= time + 1e-9)
			{
				fixedTime += FixedStep;
				Time.deltaTime = FixedStep;
				Each("FixedUpdate");
			}
			Time.deltaTime = Time.unscaledDeltaTime = dt;
			Each("Update");
			foreach (Pending p in invokes.Where(p => p.due <= time + 1e-6).ToList())
			{
				invokes.Remove(p);
				if (!p.target.destroyed && !p.target.gameObject.destroyed) Call(p.target, p.method);
			}
			GUI.labels.Clear();
			Each("OnGUI");
			Input.EndFrame();
			if (pendingLoad >= 0)
			{
				int index = pendingLoad;
				pendingLoad = -1;
				LoadScene(index);
			}
			PlayerPrefs.Save();
		}

		static MethodInfo Find(Type type, string method)
		{
			string key = type.FullName + "." + method;
			MethodInfo info;
			if (!methods.TryGetValue(key, out info))
			{
				for (Type t = type; t != null && info == null; t = t.BaseType)
				{
					info = t.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				}
				methods[key] = info;
			}
			return info;
		}

		/// <summary>Calls a parameterless method by name, as Unity's messages and NGUI's buttons do.</summary>
		public static bool Call(Component target, string method)
		{
			MethodInfo info = Find(target.GetType(), method);
			if (info == null) return false;
			try
			{
				info.Invoke(target, null);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogException(e.InnerException);
			}
			return true;
		}
	}
}
