// Stand-in for Unity: Camera. Nothing renders; it keeps its settings and maps between screen,
// viewport and world with a plain perspective or orthographic projection from its transform.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		static List<Camera> sCameras = new List<Camera>();

		public float depth { get; set; }
		public int cullingMask { get; set; } = -1;
		public bool orthographic { get; set; }
		public float orthographicSize { get; set; } = 5f;
		public float fieldOfView { get; set; } = 60f;

		public Camera() { sCameras.Add(this); }

		// Enabled cameras on active objects, in the order they were made.
		public static Camera[] allCameras
		{
			get
			{
				sCameras.RemoveAll(c => c == null);
				return sCameras.FindAll(c => c.enabled && c.gameObject != null && c.gameObject.activeInHierarchy).ToArray();
			}
		}

		// The first live camera tagged MainCamera, else the first live camera.
		public static Camera main
		{
			get
			{
				Camera[] all = allCameras;
				foreach (Camera c in all)
					if (c.gameObject.tag == "MainCamera") return c;
				return all.Length > 0 ? all[0] : null;
			}
		}

		float aspect { get { return Screen.height > 0 ? (float)Screen.width / Screen.height : 1f; } }

		// Half the view's height at distance d in front of the camera.
		float HalfHeight(float d)
		{
			return orthographic ? orthographicSize : d * (float)System.Math.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
		}

		public Vector3 ViewportToWorldPoint(Vector3 v)
		{
			float h = HalfHeight(v.z);
			Vector3 local = new Vector3((v.x * 2f - 1f) * h * aspect, (v.y * 2f - 1f) * h, v.z);
			return transform.position + transform.rotation * local;
		}

		public Vector3 WorldToViewportPoint(Vector3 p)
		{
			Vector3 local = Quaternion.Inverse(transform.rotation) * (p - transform.position);
			float h = HalfHeight(local.z);
			if (h == 0f) return new Vector3(0.5f, 0.5f, local.z);
			return new Vector3((local.x / (h * aspect) + 1f) * 0.5f, (local.y / h + 1f) * 0.5f, local.z);
		}

		public Vector3 ScreenToWorldPoint(Vector3 s)
		{
			return ViewportToWorldPoint(new Vector3(s.x / Screen.width, s.y / Screen.height, s.z));
		}

		public Ray ScreenPointToRay(Vector3 s)
		{
			Vector3 near = ScreenToWorldPoint(new Vector3(s.x, s.y, 0.3f));
			Vector3 far = ScreenToWorldPoint(new Vector3(s.x, s.y, 1.3f));
			return new Ray(near, far - near);
		}
	}
}
