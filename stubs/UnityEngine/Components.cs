// Stand-in for the Unity engine (UnityEngine), written from this project's calls: physics bodies
// (moved, and their hits raised, by Scene's physics step and trigger pass), renderers, audio,
// camera and the asset types (no assets ship, so these hold only what is set on them).
namespace UnityEngine
{
	// Bodies move their object by velocity (world units a second, Scene.UNIT_PIXELS px each) every
	// fixed step; hits come from the scene's trigger pass (colliders are scene data).
	public class Rigidbody2D : Component
	{
		public Vector2 velocity { get; set; }
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity { get; set; }
		// A force over one fixed step on a body of mass 1.
		public void AddForce(Vector3 force) { velocity += force * Scene.FIXED; }
	}

	public class Collider2D : Behaviour { }

	public class Renderer : Component
	{
		public bool enabled { get; set; } = true;
		public int sortingOrder { get; set; }
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite { get; set; }
		public Color color { get; set; } = Color.white;
	}

	public class TrailRenderer : Renderer
	{
		public Color startColor { get; set; } = Color.white;
		public Color endColor { get; set; } = Color.white;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip { get; set; }
		public bool loop { get; set; }
		public void Play() { }
		public void Stop() { }
	}

	public class AudioClip : Object { }

	public class Sprite : Object { }

	public class Texture : Object
	{
		public int width { get; protected set; }
		public int height { get; protected set; }
	}

	public enum TextureFormat { PVRTC_RGBA4 = 33 }

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height, TextureFormat format, bool mipmap) { this.width = width; this.height = height; }
		// The size is read from a PNG header; other data is refused.
		public bool LoadImage(byte[] data)
		{
			if (data == null || data.Length <= 24 || data[1] != 'P' || data[2] != 'N' || data[3] != 'G') return false;
			width = (data[16] << 24) | (data[17] << 16) | (data[18] << 8) | data[19];
			height = (data[20] << 24) | (data[21] << 16) | (data[22] << 8) | data[23];
			return true;
		}
	}

	// An orthographic camera (size 1) on the landscape 1280x720 screen: the screen height spans 2
	// world units, as NGUI's UI root scales it.
	public class Camera : Behaviour
	{
		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			const float W = 1280f, H = 2 * Scene.UNIT_PIXELS;
			Vector3 c = transform.position;
			return new Vector3(c.x + (p.x - W / 2) / Scene.UNIT_PIXELS, c.y + (p.y - H / 2) / Scene.UNIT_PIXELS, p.z);
		}
	}
}
