// Stand-in for the Unity engine (not rebuilt): renderers, 2D bodies and boxes, the camera and sound,
// with blank art; a sound that plays is printed as a line.
namespace UnityEngine
{
	public class Texture : Object { }

	public class Sprite : Object { }

	public class Renderer : Component
	{
		public bool enabled = true;
		public string sortingLayerName;
		public int sortingOrder;
		internal Vector3 size;

		public Bounds bounds { get { return new Bounds { center = transform.position, size = size }; } }
	}

	public class SpriteRenderer : Renderer
	{
		public Color color = new Color(1, 1, 1, 1);
		public Sprite sprite;
	}

	public class LineRenderer : Renderer
	{
		internal Color startColor, endColor;
		internal Vector3[] positions = new Vector3[2];

		public void SetColors(Color start, Color end)
		{
			startColor = start;
			endColor = end;
		}

		public void SetVertexCount(int count)
		{
			System.Array.Resize(ref positions, count);
		}

		public void SetPosition(int index, Vector3 position)
		{
			positions[index] = position;
		}
	}

	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public bool isKinematic;
		public float angularVelocity;
		public float gravityScale = 1;

		// The body's inertia is taken as 5: a torque of 5 turns it by 1 degree a second more.
		public void AddTorque(float torque)
		{
			angularVelocity += torque / 5;
		}
	}

	public class BoxCollider2D : Behaviour { }

	public class Collision2D
	{
		public GameObject gameObject { get; internal set; }
	}

	public static class Physics2D
	{
		public static Vector2 gravity = new Vector2(0, -9.81f);
	}

	// An orthographic camera: orthographicSize world units from its middle to the top of the screen.
	public class Camera : Behaviour
	{
		public float orthographicSize = 5;

		public static Camera main { get { return Engine.mainCamera; } }

		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			float halfWidth = orthographicSize * Screen.width / Screen.height;
			Vector3 c = transform.position;
			return new Vector3(c.x + (p.x / Screen.width * 2 - 1) * halfWidth, c.y + (p.y / Screen.height * 2 - 1) * orthographicSize, c.z + p.z);
		}
	}

	public class AudioClip : Object
	{
		public float length { get; internal set; }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float time;
		internal bool playing, paused;

		public void Play()
		{
			playing = true;
			paused = false;
			time = 0;
			if (!AudioListener.pause) Engine.Log("sound: " + clip.name);
		}

		public void Pause()
		{
			paused = true;
		}

		public void UnPause()
		{
			paused = false;
		}
	}

	public static class AudioListener
	{
		public static bool pause;
	}
}
