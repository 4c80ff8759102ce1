// Stand-in for Unity: Transform. Keeps local position/rotation/scale and the child list; world values are
// worked out through the parent chain.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component, IEnumerable
	{
		internal List<Transform> mChildren = new List<Transform>();
		Transform mParent;

		public Vector3 localPosition { get; set; }
		public Quaternion localRotation { get; set; } = Quaternion.identity;
		public Vector3 localScale { get; set; } = Vector3.one;

		public Transform parent
		{
			get { return mParent; }
			set { SetParent(value, true); }
		}

		public void SetParent(Transform p) { SetParent(p, true); }

		public void SetParent(Transform p, bool worldPositionStays)
		{
			if (ReferenceEquals(p, mParent)) return;
			Vector3 pos = position, scale = lossyScale;
			Quaternion rot = rotation;
			bool was = gameObject.activeInHierarchy;
			if (mParent != null) mParent.mChildren.Remove(this);
			mParent = p;
			if (p != null) p.mChildren.Add(this);
			if (worldPositionStays)
			{
				position = pos;
				rotation = rot;
				Vector3 ps = p != null ? p.lossyScale : Vector3.one;
				localScale = new Vector3(Div(scale.x, ps.x), Div(scale.y, ps.y), Div(scale.z, ps.z));
			}
			if (was != gameObject.activeInHierarchy) EngineHost.ActiveChanged(gameObject, !was);
		}

		static float Div(float a, float b) { return b != 0f ? a / b : a; }

		public Transform root { get { return mParent == null ? this : mParent.root; } }

		public int childCount { get { return mChildren.Count; } }

		/// <summary>
		/// An index out of range throws the list's ArgumentOutOfRangeException here, where Unity
		/// throws its own exception for a child out of bounds.
		/// </summary>
		public Transform GetChild(int index) { return mChildren[index]; }

		// A path of child names separated by '/', inactive children included.
		public Transform Find(string n)
		{
			Transform t = this;
			foreach (string part in n.Split('/'))
			{
				Transform next = null;
				foreach (Transform c in t.mChildren)
					if (c.name == part) { next = c; break; }
				if (next == null) return null;
				t = next;
			}
			return t;
		}

		public bool IsChildOf(Transform p)
		{
			for (Transform t = this; t != null; t = t.mParent)
				if (t == p) return true;
			return false;
		}

		public void DetachChildren()
		{
			foreach (Transform c in mChildren.ToArray()) c.SetParent(null, true);
		}

		public IEnumerator GetEnumerator() { return mChildren.ToArray().GetEnumerator(); }

		// From this transform's space to its parent's.
		Vector3 ToParent(Vector3 p)
		{
			return localPosition + localRotation * new Vector3(p.x * localScale.x, p.y * localScale.y, p.z * localScale.z);
		}

		public Vector3 TransformPoint(Vector3 p)
		{
			for (Transform t = this; t != null; t = t.mParent) p = t.ToParent(p);
			return p;
		}

		public Vector3 InverseTransformPoint(Vector3 p)
		{
			if (mParent != null) p = mParent.InverseTransformPoint(p);
			p = Quaternion.Inverse(localRotation) * (p - localPosition);
			return new Vector3(Div(p.x, localScale.x), Div(p.y, localScale.y), Div(p.z, localScale.z));
		}

		public Vector3 TransformDirection(Vector3 d) { return rotation * d; }

		public Vector3 position
		{
			get { return mParent == null ? localPosition : mParent.TransformPoint(localPosition); }
			set { localPosition = mParent == null ? value : mParent.InverseTransformPoint(value); }
		}

		public Quaternion rotation
		{
			get { return mParent == null ? localRotation : mParent.rotation * localRotation; }
			set { localRotation = mParent == null ? value : Quaternion.Inverse(mParent.rotation) * value; }
		}

		public Vector3 eulerAngles
		{
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler(value); }
		}

		public Vector3 localEulerAngles
		{
			get { return localRotation.eulerAngles; }
			set { localRotation = Quaternion.Euler(value); }
		}

		// Product of the scales up the chain (rotation skew ignored).
		public Vector3 lossyScale
		{
			get
			{
				Vector3 s = mParent == null ? Vector3.one : mParent.lossyScale;
				return new Vector3(s.x * localScale.x, s.y * localScale.y, s.z * localScale.z);
			}
		}

		// Setting turns the object to face the direction, its up kept toward world up.
		public Vector3 forward
		{
			get { return rotation * Vector3.forward; }
			set
			{
				Vector3 d = value.normalized;
				if (d == Vector3.zero) return;
				float pitch = -(float)System.Math.Asin(System.Math.Clamp(d.y, -1f, 1f)) * Mathf.Rad2Deg;
				rotation = Quaternion.Euler(pitch, Mathf.Atan2(d.x, d.z) * Mathf.Rad2Deg, 0f);
			}
		}

		// Turns by angle degrees about axis, in this transform's own space.
		public void Rotate(Vector3 axis, float angle)
		{
			Vector3 a = axis.normalized;
			float h = angle * Mathf.Deg2Rad * 0.5f, s = Mathf.Sin(h);
			localRotation = localRotation * new Quaternion(a.x * s, a.y * s, a.z * s, Mathf.Cos(h));
		}
	}
}
