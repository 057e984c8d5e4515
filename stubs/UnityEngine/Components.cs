// Stand-in for the Unity engine (UnityEngine), written from this project's calls: physics bodies,
// renderers, audio and the asset types (no assets ship, so these hold only what is set on them).
namespace UnityEngine
{
	// Moves its object by velocity every fixed step; no collision detection (colliders are scene data).
	public class Rigidbody2D : Component
	{
		public Vector2 velocity { get; set; }
		public bool isKinematic { get; set; }
		public float gravityScale { get; set; }
		public void Sleep() { velocity = Vector2.zero; }
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity { get; set; }
		public bool isKinematic { get; set; }
		public float mass { get; set; } = 1f;
		// A force applied over one fixed step.
		public void AddForce(Vector3 force) { velocity += force * (Scene.FIXED / mass); }
	}

	public class Collider2D : Behaviour { }

	public class Renderer : Component
	{
		public bool enabled { get; set; } = true;
		public int sortingOrder { get; set; }
		public string sortingLayerName { get; set; } = "Default";
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite { get; set; }
		public Color color { get; set; } = Color.white;
		public bool flipX { get; set; }
	}

	public class TrailRenderer : Renderer
	{
		public Color startColor { get; set; } = Color.white;
		public Color endColor { get; set; } = Color.white;
		public float time { get; set; }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip { get; set; }
		public bool loop { get; set; }
		public float volume { get; set; } = 1f;
		public bool mute { get; set; }
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = clip != null; }
		public void Stop() { isPlaying = false; }
		public void PlayOneShot(AudioClip c) { }
	}

	public class AudioClip : Object { }

	public class Sprite : Object { }

	public class Texture : Object
	{
		public int width { get; protected set; }
		public int height { get; protected set; }
	}

	public enum TextureFormat { ARGB32 = 5, RGBA32 = 4, PVRTC_RGBA4 = 33 }

	public class Texture2D : Texture
	{
		internal byte[] m_Data;
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
		public Texture2D(int width, int height, TextureFormat format, bool mipmap) : this(width, height) { }
		// Keeps the image bytes; the size is read from a PNG header when there is one.
		public bool LoadImage(byte[] data)
		{
			m_Data = data;
			if (data != null && data.Length > 24 && data[1] == 'P' && data[2] == 'N' && data[3] == 'G')
			{
				width = (data[16] << 24) | (data[17] << 16) | (data[18] << 8) | data[19];
				height = (data[20] << 24) | (data[21] << 16) | (data[22] << 8) | data[23];
				return true;
			}
			return false;
		}
	}

	public class Material : Object { }
	public class Shader : Object { }
}

namespace UnityEngine
{
	// An orthographic camera of size 1 at its object's position: the screen height spans 2 world units.
	public class Camera : Behaviour
	{
		public float orthographicSize { get; set; } = 1f;
		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			float unit = 2f * orthographicSize / Screen.height;
			Vector3 c = transform.position;
			return new Vector3(c.x + (p.x - Screen.width / 2f) * unit, c.y + (p.y - Screen.height / 2f) * unit, p.z);
		}
	}
}
