// Stand-in for the Unity engine: Camera; a plain perspective or orthographic projection onto Screen, draws nothing.
namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float fieldOfView = 60f;

		public bool orthographic;

		public float orthographicSize = 5f;

		public RenderTexture targetTexture;

		public static Camera main
		{
			get
			{
				// Unity needs an enabled camera; here a disabled one counts, and only the first
				// active tagged object is tried.
				GameObject go = GameObject.FindGameObjectWithTag("MainCamera");
				return go != null ? go.GetComponent<Camera>() : null;
			}
		}

		private float Scale(float z)
		{
			return orthographic ? Screen.height / (2f * orthographicSize) : Screen.height / (2f * Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad) * Mathf.Max(z, 1E-4f));
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 p = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			float s = Scale(p.z);
			return new Vector3(Screen.width * 0.5f + p.x * s, Screen.height * 0.5f + p.y * s, p.z);
		}

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			float s = Scale(position.z);
			Vector3 p = new Vector3((position.x - Screen.width * 0.5f) / s, (position.y - Screen.height * 0.5f) / s, position.z);
			return transform.position + transform.rotation * p;
		}
	}
}
