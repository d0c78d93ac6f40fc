// Stand-in for Unity's Transform and RectTransform: a parent/child tree with local and world
// positions (a world position is the parent's plus the local one; no rotation or scale maths).
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component
	{
		internal List<Transform> children = new List<Transform> ();
		Transform parentTransform;

		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		public Vector3 localEulerAngles;

		public Vector3 position {
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		public Transform parent {
			get { return parentTransform; }
			set { SetParent (value); }
		}

		public int childCount { get { return children.Count; } }

		/// <summary>Keeps the world position, as Unity's SetParent does by default.</summary>
		public void SetParent (Transform newParent)
		{
			Vector3 world = position;
			if (parentTransform != null) {
				parentTransform.children.Remove (this);
			}
			parentTransform = newParent;
			if (newParent != null) {
				newParent.children.Add (this);
			}
			position = world;
			UnityStandIn.Engine.Refresh (gameObject);
		}

		public Transform GetChild (int index)
		{
			return children [index];
		}

		public void SetSiblingIndex (int index)
		{
			if (parentTransform != null) {
				List<Transform> siblings = parentTransform.children;
				siblings.Remove (this);
				siblings.Insert (System.Math.Min (index, siblings.Count), this);
			}
		}
	}

	public class RectTransform : Transform
	{
		public Vector2 anchoredPosition {
			get { return new Vector2 (localPosition.x, localPosition.y); }
			set { localPosition = new Vector3 (value.x, value.y, localPosition.z); }
		}
	}
}
