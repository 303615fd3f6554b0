// Stand-in for Unity's built-in components and assets: plain holders, a 2D body that moves on each
// fixed step, and a sound source that records what it plays.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;

namespace UnityEngine
{
	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public float gravityScale = 1f;

		/// <summary>
		/// Moves the body by gravity and its own velocity only, with no collision response, unlike
		/// Unity, where a Rigidbody2D is stopped or pushed back by colliders that are not triggers.
		/// </summary>
		internal void Simulate(float dt)
		{
			velocity.y += Physics2D.gravity.y * gravityScale * dt;
			transform.position += (Vector3)(velocity * dt);
		}
	}

	public class Collider2D : Behaviour
	{
		public bool isTrigger;
		public Vector2 offset;
		internal virtual Vector2 HalfSize { get { return Vector2.zero; } }
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = Vector2.one;
		internal override Vector2 HalfSize { get { return new Vector2(Math.Abs(size.x * transform.lossyScale.x), Math.Abs(size.y * transform.lossyScale.y)) / 2; } }
	}

	public static class Physics2D
	{
		public static Vector2 gravity = new Vector2(0, -9.81f);

		static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

		static bool On(Collider2D c) { return !c.destroyed && c.enabled && c.gameObject.activeInHierarchy; }
		static Collider2D[] Active() { return Engine.components.OfType<Collider2D>().Where(On).ToArray(); }

		// The gap between a point and a collider's box, along x and y (0 inside).
		static Vector2 Gap(Collider2D c, Vector2 point, Vector2 pad)
		{
			Vector2 center = (Vector2)c.transform.position + c.offset, h = c.HalfSize + pad;
			return new Vector2(Math.Max(Math.Abs(point.x - center.x) - h.x, 0), Math.Max(Math.Abs(point.y - center.y) - h.y, 0));
		}

		public static Collider2D OverlapCircle(Vector2 point, float radius, int layerMask)
		{
			foreach (Collider2D c in Active())
			{
				Vector2 d = Gap(c, point, Vector2.zero);
				if ((layerMask & (1 << c.gameObject.layer)) != 0 && d.x * d.x + d.y * d.y <= radius * radius) return c;
			}
			return null;
		}

		// After each fixed step: OnTriggerEnter2D to both objects when a collider on a body starts
		// to overlap another collider and either of them is a trigger.
		internal static void SendTriggers()
		{
			// Only OnTriggerEnter2D is sent, unlike Unity, which also sends OnTriggerStay2D and
			// OnTriggerExit2D.
			Collider2D[] all = Active();
			HashSet<(Collider2D, Collider2D)> now = new HashSet<(Collider2D, Collider2D)>();
			foreach (Collider2D a in all.Where(c => c.GetComponent<Rigidbody2D>() != null))
				foreach (Collider2D b in all)
					if (a != b && (a.isTrigger || b.isTrigger) && !now.Contains((b, a)) && Gap(b, (Vector2)a.transform.position + a.offset, a.HalfSize) == Vector2.zero)
						now.Add((a, b));
			foreach ((Collider2D a, Collider2D b) in now)
				if (!touching.Contains((a, b)) && !touching.Contains((b, a)) && On(a) && On(b))
				{
					a.gameObject.SendMessage("OnTriggerEnter2D", b);
					b.gameObject.SendMessage("OnTriggerEnter2D", a);
				}
			touching = now;
		}
	}

	public struct LayerMask
	{
		public static int NameToLayer(string layerName) { return Array.IndexOf(Engine.LayerNames, layerName); }
	}

	public class Camera : Behaviour
	{
		public float orthographicSize = 5f;
		/// <summary>
		/// Checks only that the tagged object is active, not that its Camera component is enabled,
		/// unlike Unity, whose Camera.main is the first enabled camera tagged MainCamera.
		/// </summary>
		public static Camera main { get { return Engine.Objects.Where(go => go.activeInHierarchy && go.tag == "MainCamera").Select(go => go.GetComponent<Camera>()).FirstOrDefault(c => c != null); } }

		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			float unit = orthographicSize / (Screen.height / 2f);
			return transform.position + new Vector3((p.x - Screen.width / 2f) * unit, (p.y - Screen.height / 2f) * unit, p.z);
		}
	}

	public class Material : Object
	{
		public Vector2 mainTextureOffset;
		/// <summary>
		/// The property name is ignored and the offset always goes to mainTextureOffset, unlike
		/// Unity, which sets the named texture property.
		/// </summary>
		public void SetTextureOffset(string propertyName, Vector2 offset) { mainTextureOffset = offset; }
	}

	public class Renderer : Component
	{
		public Material sharedMaterial = new Material();
		public string sortingLayerName = "Default";
		public int sortingOrder;
	}

	public class MeshRenderer : Renderer { }

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
	}

	public class Texture2D : Object
	{
		public int width, height;
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
		/// <summary>
		/// Copies nothing, unlike Unity, which reads the screen's pixels into the texture, so
		/// EncodeToPNG still gives a black image.
		/// </summary>
		public void ReadPixels(Rect source, int destX, int destY) { }
		public void Apply() { }

		// The texture is blank: a black RGB PNG of its size.
		public byte[] EncodeToPNG()
		{
			MemoryStream png = new MemoryStream();
			png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 });
			byte[] header = new byte[13];
			BigEndian(header, 0, width);
			BigEndian(header, 4, height);
			header[8] = 8;
			header[9] = 2;
			Chunk(png, "IHDR", header);
			MemoryStream pixels = new MemoryStream();
			using (ZLibStream z = new ZLibStream(pixels, CompressionLevel.Fastest, true))
				z.Write(new byte[height * (1 + width * 3)]);
			Chunk(png, "IDAT", pixels.ToArray());
			Chunk(png, "IEND", new byte[0]);
			return png.ToArray();
		}

		static void BigEndian(byte[] b, int at, int v) { b[at] = (byte)(v >> 24); b[at + 1] = (byte)(v >> 16); b[at + 2] = (byte)(v >> 8); b[at + 3] = (byte)v; }

		static void Chunk(Stream s, string type, byte[] data)
		{
			byte[] len = new byte[4], crc = new byte[4];
			byte[] body = Encoding.ASCII.GetBytes(type).Concat(data).ToArray();
			BigEndian(len, 0, data.Length);
			uint c = 0xFFFFFFFF;
			foreach (byte b in body)
			{
				c ^= b;
				for (int k = 0; k < 8; k++) c = (c & 1) != 0 ? 0xEDB88320 ^ (c >> 1) : c >> 1;
			}
			BigEndian(crc, 0, (int)~c);
			s.Write(len);
			s.Write(body);
			s.Write(crc);
		}
	}

	public class Sprite : Object
	{
		public Texture2D texture;
		public Rect rect;
		public Bounds bounds;

		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit)
		{
			return new Sprite { texture = texture, rect = rect, bounds = new Bounds(Vector3.zero, (Vector3)(rect.size / pixelsPerUnit)) };
		}
	}

	public class Animator : Behaviour
	{
		readonly Dictionary<int, bool> bools = new Dictionary<int, bool>();
		public static int StringToHash(string name) { int h = 17; foreach (char ch in name) h = h * 31 + ch; return h; }
		public void SetBool(string name, bool value) { SetBool(StringToHash(name), value); }
		public void SetBool(int id, bool value) { bools[id] = value; }
	}

	public class AudioClip : Object
	{
		/// <summary>
		/// Keeps only the name and ignores the length, channels, frequency and stream arguments,
		/// which in Unity decide the clip's length and format.
		/// </summary>
		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
		{
			return new AudioClip { name = name };
		}
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public bool isPlaying { get; private set; }

		public void Play()
		{
			if (clip == null) return;
			isPlaying = true;
			Engine.Record((loop ? "music: " : "sound: ") + clip.name);
		}
		public void Stop() { isPlaying = false; }
		public void PlayOneShot(AudioClip clip) { if (clip != null) Engine.Record("sound: " + clip.name); }
	}
}
