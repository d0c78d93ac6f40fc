// Stand-in for Unity's Object and GameObject: named objects, Unity's null test, destruction and
// the active flag that drives the life cycle run by UnityStandIn.Engine.
using System.Collections.Generic;
using UnityStandIn;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;
		internal bool keepOnLoad;

		public static implicit operator bool (Object obj)
		{
			return (object)obj != null && !obj.destroyed;
		}

		public static bool operator == (Object a, Object b)
		{
			if (!a || !b) {
				return !a && !b;
			}
			return ReferenceEquals (a, b);
		}

		public static bool operator != (Object a, Object b)
		{
			return !(a == b);
		}

		public override bool Equals (object other)
		{
			return other is Object && this == (Object)other;
		}

		public override int GetHashCode ()
		{
			return base.GetHashCode ();
		}

		/// <summary>
		/// Destruction here happens at once, with OnDisable called immediately; Unity's Destroy
		/// waits until the end of the current frame.
		/// </summary>
		public static void Destroy (Object obj)
		{
			if (!obj) {
				return;
			}
			GameObject go = obj as GameObject;
			if (go != null) {
				foreach (Transform child in new List<Transform> (go.transform.children)) {
					Destroy (child.gameObject);
				}
				go.destroyed = true;
				Engine.Refresh (go);
				Engine.objects.Remove (go);
				if (go.transform.parent) {
					go.transform.parent.children.Remove (go.transform);
				}
				foreach (Component c in go.components) {
					c.destroyed = true;
				}
				return;
			}
			Component comp = (Component)obj;
			comp.destroyed = true;
			Engine.Refresh (comp.gameObject);
			comp.gameObject.components.Remove (comp);
		}

		public static void DontDestroyOnLoad (Object obj)
		{
			GameObject go = obj as GameObject ?? ((Component)obj).gameObject;
			go.keepOnLoad = true;
		}

		public static T FindObjectOfType<T> () where T : Object
		{
			foreach (GameObject go in Engine.objects) {
				if (go.activeInHierarchy) {
					T found = go.GetComponent<T> ();
					if (found) {
						return found;
					}
				}
			}
			return null;
		}
	}

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component> ();
		bool active = true;

		public GameObject (string name = "GameObject")
		{
			this.name = name;
			Engine.objects.Add (this);
			// Every new object gets a RectTransform here, whereas Unity's GameObject constructor
			// adds a plain Transform.
			AddComponent<RectTransform> ();
		}

		public Transform transform { get { return (Transform)components [0]; } }

		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy {
			get { return !destroyed && active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive (bool value)
		{
			if (active != value) {
				active = value;
				Engine.Refresh (this);
			}
		}

		public T AddComponent<T> () where T : Component, new()
		{
			T comp = new T ();
			comp.gameObject = this;
			components.Add (comp);
			Engine.Refresh (this);
			return comp;
		}

		public T GetComponent<T> () where T : Object
		{
			foreach (Component c in components) {
				if (c is T) {
					return (T)(Object)c;
				}
			}
			return null;
		}

		public T[] GetComponents<T> () where T : Object
		{
			List<T> found = new List<T> ();
			foreach (Component c in components) {
				if (c is T) {
					found.Add ((T)(Object)c);
				}
			}
			return found.ToArray ();
		}
	}
}
