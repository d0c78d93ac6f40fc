// Stand-in for Unity's player loop, driven by the host: builds scenes, calls the life-cycle
// messages (Awake, OnEnable, Start, Update, OnDisable), runs coroutines and Invoke on simulated
// time in frames of 1/30 s, and loads scenes at the end of a frame.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

namespace UnityStandIn
{
	public static class Engine
	{
		public const float FrameTime = 1f / 30f;

		internal class PendingInvoke
		{
			internal MonoBehaviour owner;
			internal string method;
			internal double due;
		}

		internal static List<GameObject> objects = new List<GameObject> ();
		internal static List<Coroutine> coroutines = new List<Coroutine> ();
		internal static List<PendingInvoke> invokes = new List<PendingInvoke> ();
		static Dictionary<string, Action> sceneBuilders = new Dictionary<string, Action> ();
		static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo> ();
		static bool building;
		static string pendingScene;
		internal static double time;

		public static string sceneName { get; private set; }

		/// <summary>Raised after a scene has been built and started.</summary>
		public static event Action<string> SceneLoaded;

		public static IEnumerable<GameObject> Objects { get { return objects.ToArray (); } }

		public static void RegisterScene (string name, Action builder)
		{
			sceneBuilders [name] = builder;
		}

		/// <summary>Destroys every object, drops pending work and sets the clock back to zero.</summary>
		public static void Reset ()
		{
			foreach (GameObject go in objects.ToArray ()) {
				Object.Destroy (go);
			}
			objects.Clear ();
			coroutines.Clear ();
			invokes.Clear ();
			pendingScene = null;
			sceneName = null;
			time = 0;
			exceptionCount = 0;
			SceneLoaded = null;
			Input.heldKeys.Clear ();
			Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		}

		/// <summary>Creates objects as a scene does: their Awake and OnEnable run once all exist, then each Start.</summary>
		public static void Build (Action builder)
		{
			building = true;
			try {
				builder ();
			} finally {
				building = false;
			}
			foreach (GameObject go in objects.ToArray ()) {
				if (go.transform.parent == null) {
					Refresh (go);
				}
			}
			RunStarts ();
		}

		internal static void RequestScene (string name)
		{
			pendingScene = name;
		}

		public static void LoadScene (string name)
		{
			foreach (GameObject go in objects.ToArray ()) {
				if (go && !go.keepOnLoad && go.transform.parent == null) {
					Object.Destroy (go);
				}
			}
			sceneName = name;
			Build (sceneBuilders [name]);
			if (SceneLoaded != null) {
				SceneLoaded (name);
			}
		}

		/// <summary>Runs one frame: Start where due, Update, coroutines, Invoke, then a requested scene load.</summary>
		public static void Frame ()
		{
			time += FrameTime;
			RunStarts ();
			foreach (MonoBehaviour mb in Behaviours ()) {
				if (mb.running) {
					Call (mb, "Update");
				}
			}
			foreach (Coroutine co in coroutines.ToArray ()) {
				if (coroutines.Contains (co) && time >= co.resumeAt - 1e-4) {
					Step (co);
				}
			}
			foreach (PendingInvoke inv in invokes.ToArray ()) {
				if (invokes.Contains (inv) && time >= inv.due - 1e-4) {
					invokes.Remove (inv);
					if (inv.owner) {
						Call (inv.owner, inv.method);
					}
				}
			}
			if (pendingScene != null) {
				string name = pendingScene;
				pendingScene = null;
				LoadScene (name);
			}
		}

		/// <summary>Sends a message with one argument to every running script, as Unity does for OnApplicationFocus.</summary>
		public static void Broadcast (string message, bool value)
		{
			foreach (MonoBehaviour mb in Behaviours ()) {
				if (mb.running) {
					Call (mb, message, value);
				}
			}
		}

		internal static void Step (Coroutine co)
		{
			bool more = false;
			try {
				more = co.routine.MoveNext ();
			} catch (Exception e) {
				LogException (e);
			}
			if (!more) {
				coroutines.Remove (co);
				return;
			}
			WaitForSeconds wait = co.routine.Current as WaitForSeconds;
			co.resumeAt = time + (wait != null ? Math.Max (wait.seconds, FrameTime / 2) : FrameTime / 2);
		}

		/// <summary>Brings the scripts of an object and its children in line with their active and enabled flags.</summary>
		internal static void Refresh (GameObject go)
		{
			if (building) {
				return;
			}
			bool active = go.activeInHierarchy;
			foreach (Component c in go.components.ToArray ()) {
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb == null) {
					continue;
				}
				if (active && !mb.awoken && !mb.destroyed) {
					mb.awoken = true;
					Call (mb, "Awake");
				}
				bool run = active && mb.enabled && !mb.destroyed;
				if (run != mb.running) {
					mb.running = run;
					Call (mb, run ? "OnEnable" : "OnDisable");
				}
				if (!active || mb.destroyed) {
					coroutines.RemoveAll (co => co.owner == mb);
				}
				if (mb.destroyed) {
					invokes.RemoveAll (i => i.owner == mb);
				}
			}
			foreach (Transform child in go.transform.children.ToArray ()) {
				Refresh (child.gameObject);
			}
		}

		static void RunStarts ()
		{
			for (int pass = 0; pass < 10; pass++) {
				bool any = false;
				foreach (MonoBehaviour mb in Behaviours ()) {
					if (mb.running && !mb.started) {
						mb.started = true;
						any = true;
						Call (mb, "Start");
					}
				}
				if (!any) {
					return;
				}
			}
		}

		static List<MonoBehaviour> Behaviours ()
		{
			List<MonoBehaviour> all = new List<MonoBehaviour> ();
			foreach (GameObject go in objects.ToArray ()) {
				foreach (Component c in go.components.ToArray ()) {
					if (c is MonoBehaviour) {
						all.Add ((MonoBehaviour)c);
					}
				}
			}
			return all;
		}

		/// <summary>Exceptions that scripts threw, logged and counted as Unity's console does.</summary>
		public static int exceptionCount;

		public static void LogException (Exception e)
		{
			exceptionCount++;
			Console.WriteLine ("Exception: " + e);
		}

		static void Call (MonoBehaviour mb, string method, params object[] args)
		{
			Type type = mb.GetType ();
			string key = type.FullName + "." + method + args.Length;
			MethodInfo info;
			if (!methods.TryGetValue (key, out info)) {
				for (Type t = type; t != null && info == null; t = t.BaseType) {
					foreach (MethodInfo m in t.GetMethods (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
						if (m.Name == method && m.GetParameters ().Length == args.Length) {
							info = m;
						}
					}
				}
				methods [key] = info;
			}
			if (info != null) {
				try {
					object result = info.Invoke (mb, args);
					if (result is System.Collections.IEnumerator) {
						mb.StartCoroutine ((System.Collections.IEnumerator)result);
					}
				} catch (TargetInvocationException e) {
					LogException (e.InnerException);
				}
			}
		}
	}
}
