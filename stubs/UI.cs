// Stand-in for Unity's UI: images, texts, buttons, input fields and toggles with their events.
// Nothing is drawn; the host reads these components to print the screen and to tap buttons.
using System;
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.Events
{
	public class UnityEvent
	{
		List<Action> listeners = new List<Action> ();

		public void AddListener (Action call)
		{
			listeners.Add (call);
		}

		public void Invoke ()
		{
			foreach (Action call in listeners.ToArray ()) {
				call ();
			}
		}
	}

	public class UnityEvent<T>
	{
		List<Action<T>> listeners = new List<Action<T>> ();

		public void AddListener (Action<T> call)
		{
			listeners.Add (call);
		}

		public void Invoke (T value)
		{
			foreach (Action<T> call in listeners.ToArray ()) {
				call (value);
			}
		}
	}
}

namespace UnityEngine.UI
{
	public class Image : Behaviour
	{
		public Sprite sprite;
		public Color color = Color.white;
		public bool raycastTarget = true;
		public float fillAmount = 1f;
	}

	public class Text : Behaviour
	{
		public string text = "";
	}

	public class Button : Behaviour
	{
		public bool interactable = true;
		public UnityEvent onClick = new UnityEvent ();
	}

	public class InputField : Behaviour
	{
		string value = "";
		public UnityEvent<string> onValueChanged = new UnityEvent<string> ();
		public UnityEvent<string> onEndEdit = new UnityEvent<string> ();

		public string text {
			get { return value; }
			set {
				string newValue = value ?? "";
				if (this.value != newValue) {
					this.value = newValue;
					onValueChanged.Invoke (newValue);
				}
			}
		}
	}

	public class ToggleGroup : Behaviour
	{
	}

	public class Toggle : Behaviour
	{
		bool on;
		public bool interactable = true;
		public ToggleGroup group;
		public UnityEvent<bool> onValueChanged = new UnityEvent<bool> ();

		/// <summary>Turning a grouped toggle on turns the others of its group off.</summary>
		public bool isOn {
			get { return on; }
			set {
				if (on == value) {
					return;
				}
				on = value;
				if (on && group != null) {
					foreach (Toggle other in group.GetComponentsInChildren<Toggle> ()) {
						if (other != this && other.group == group) {
							other.isOn = false;
						}
					}
				}
				onValueChanged.Invoke (on);
			}
		}
	}
}
