// Stand-in for the Unity engine: UnityEngine.Camera. It draws nothing; it holds its settings and maps
// world points to screen pixels as an orthographic or perspective camera does.
using System.Collections.Generic;
using UnityEngine.LowLevel;

namespace UnityEngine
{
	public sealed class Camera : Behaviour
	{
		public static Camera main
		{
			get
			{
				foreach (Camera c in allCameras)
				{
					if (c.gameObject.tag == "MainCamera")
					{
						return c;
					}
				}
				return null;
			}
		}

		/// <summary>The enabled cameras of the active objects.</summary>
		public static Camera[] allCameras
		{
			get
			{
				List<Camera> cameras = new List<Camera>();
				foreach (GameObject go in PlayerLoop.AllGameObjects())
				{
					Camera c = go.activeInHierarchy ? go.GetComponent<Camera>() : null;
					if (c != null && c.enabled)
					{
						cameras.Add(c);
					}
				}
				return cameras.ToArray();
			}
		}

		public Color backgroundColor { get; set; } = new Color(0.19f, 0.3f, 0.47f, 0f);
		public int cullingMask { get; set; } = -1;
		public float depth { get; set; }
		public bool orthographic { get; set; }
		public float orthographicSize { get; set; } = 5f;
		public float fieldOfView { get; set; } = 60f;
		public float nearClipPlane { get; set; } = 0.3f;
		public float farClipPlane { get; set; } = 1000f;

		Matrix4x4? mProjection;

		public Matrix4x4 projectionMatrix
		{
			get
			{
				if (mProjection.HasValue)
				{
					return mProjection.Value;
				}
				// The aspect ratio comes from the full Screen size in this stub, where Unity uses
				// the camera's own viewport; the two agree only for a camera that fills the
				// screen.
				float aspect = (float)Screen.width / Screen.height;
				if (orthographic)
				{
					return Matrix4x4.Ortho(-orthographicSize * aspect, orthographicSize * aspect, -orthographicSize, orthographicSize, nearClipPlane, farClipPlane);
				}
				float f = 1f / Mathf.Tan(fieldOfView * Mathf.Deg2Rad / 2f);
				Matrix4x4 m = Matrix4x4.zero;
				m.m00 = f / aspect;
				m.m11 = f;
				m.m22 = -(farClipPlane + nearClipPlane) / (farClipPlane - nearClipPlane);
				m.m23 = -2f * farClipPlane * nearClipPlane / (farClipPlane - nearClipPlane);
				m.m32 = -1f;
				return m;
			}
			set { mProjection = value; }
		}

		public Matrix4x4 worldToCameraMatrix
		{
			get
			{
				// Unity's camera space looks down -z.
				Matrix4x4 flip = Matrix4x4.identity;
				flip.m22 = -1f;
				return flip * Matrix4x4.TRS(transform.position, transform.rotation, Vector3.one).inverse;
			}
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 view = worldToCameraMatrix.MultiplyPoint3x4(position);
			Vector4 clip = projectionMatrix * new Vector4(view.x, view.y, view.z, 1f);
			float w = clip.w == 0f ? 1f : clip.w;
			// This stub maps onto the whole Screen, where Unity maps onto the camera's pixel rect;
			// both give the same result for a full-screen camera.
			return new Vector3((clip.x / w + 1f) * 0.5f * Screen.width, (clip.y / w + 1f) * 0.5f * Screen.height, -view.z);
		}
	}
}
