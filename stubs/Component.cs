// Stand-in for Unity's Component, Behaviour and MonoBehaviour: component look-ups, coroutines and
// Invoke, run by UnityStandIn.Engine on simulated time.
using System.Collections;
using System.Collections.Generic;
using UnityStandIn;

namespace UnityEngine
{
	public class Component : Object
	{
		GameObject owner;

		public GameObject gameObject {
			get { return owner; }
			internal set { owner = value; name = value.name; }
		}

		public Transform transform { get { return owner.transform; } }

		public T GetComponent<T> () where T : Object
		{
			return owner.GetComponent<T> ();
		}

		public T[] GetComponentsInChildren<T> () where T : Object
		{
			List<T> found = new List<T> ();
			Collect (transform, found);
			return found.ToArray ();
		}

		static void Collect<T> (Transform t, List<T> found) where T : Object
		{
			found.AddRange (t.gameObject.GetComponents<T> ());
			foreach (Transform child in t.children) {
				if (child.gameObject.activeSelf) {
					Collect (child, found);
				}
			}
		}

		public T GetComponentInChildren<T> () where T : Object
		{
			T[] found = GetComponentsInChildren<T> ();
			return found.Length > 0 ? found [0] : null;
		}
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;

		public bool enabled {
			get { return isEnabled; }
			set {
				if (isEnabled != value) {
					isEnabled = value;
					Engine.Refresh (gameObject);
				}
			}
		}
	}

	public sealed class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal double resumeAt;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started, running;

		public Coroutine StartCoroutine (IEnumerator routine)
		{
			// An inactive object gets a plain log message and null here; Unity reports this case
			// as an error.
			if (!gameObject.activeInHierarchy) {
				Debug.Log ("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
				return null;
			}
			Coroutine co = new Coroutine { owner = this, routine = routine };
			Engine.coroutines.Add (co);
			Engine.Step (co);
			return co;
		}

		public void StopAllCoroutines ()
		{
			Engine.coroutines.RemoveAll (co => co.owner == this);
		}

		public void Invoke (string methodName, float time)
		{
			Engine.invokes.Add (new Engine.PendingInvoke { owner = this, method = methodName, due = UnityStandIn.Engine.time + time });
		}

		public void CancelInvoke (string methodName)
		{
			Engine.invokes.RemoveAll (i => i.owner == this && i.method == methodName);
		}
	}
}
