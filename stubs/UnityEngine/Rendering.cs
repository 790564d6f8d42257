// Stand-in for the Unity engine (UnityEngine), written from the game's callers: cameras, lights, renderers, meshes,
// materials, textures, fonts and GUI elements. They hold their values and draw nothing.
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public bool orthographic;
		public float orthographicSize = 5f, fieldOfView = 60f, nearClipPlane = 0.3f, farClipPlane = 1000f, depth;
		public int cullingMask = -1;
		public Rect rect = new Rect(0, 0, 1, 1);

		public static Camera main
		{
			get
			{
				Camera[] all = FindObjectsOfType<Camera>().Where(c => c.enabled && c.gameObject.active).ToArray();
				// With no enabled, active camera tagged MainCamera, this falls back to the first
				// other such camera. Unity returns null in that case.
				return all.FirstOrDefault(c => c.tag == "MainCamera") ?? all.FirstOrDefault();
			}
		}
		public static Camera mainCamera { get { return main; } }

		public Rect pixelRect { get { return new Rect(rect.x * Screen.width, rect.y * Screen.height, rect.width * Screen.width, rect.height * Screen.height); } }
		public float aspect { get { Rect r = pixelRect; return r.height > 0 ? r.width / r.height : 1f; } }

		float HalfHeight(float z) { return orthographic ? orthographicSize : z * (float)Math.Tan(fieldOfView * Math.PI / 360.0); }

		public Vector3 ViewportToWorldPoint(Vector3 v)
		{
			float h = HalfHeight(v.z);
			Vector3 local = new Vector3((v.x * 2f - 1f) * h * aspect, (v.y * 2f - 1f) * h, v.z);
			return transform.position + transform.rotation * local;
		}
		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			Rect r = pixelRect;
			return ViewportToWorldPoint(new Vector3((p.x - r.x) / r.width, (p.y - r.y) / r.height, p.z));
		}
		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 local = Quaternion.Inverse(transform.rotation) * (p - transform.position);
			float h = HalfHeight(local.z);
			if (h == 0) h = 1e-6f;
			Rect r = pixelRect;
			return new Vector3(r.x + (local.x / (h * aspect) + 1f) * 0.5f * r.width, r.y + (local.y / h + 1f) * 0.5f * r.height, local.z);
		}
		public Ray ScreenPointToRay(Vector3 p)
		{
			Vector3 near = ScreenToWorldPoint(new Vector3(p.x, p.y, nearClipPlane));
			return new Ray(near, orthographic ? transform.forward : near - transform.position);
		}
	}

	public class GUILayer : Behaviour { }

	public enum LightType { Spot, Directional, Point }

	public class Light : Behaviour
	{
		public LightType type = LightType.Point;
		public float intensity = 1f;
	}

	public class Shader : Object
	{
		/// <summary>
		/// This never gives null: any name gives a new Shader, and each call makes a different
		/// object. Unity returns null for a shader it cannot find.
		/// </summary>
		public static Shader Find(string name) { return new Shader { name = name }; }
	}

	public class Material : Object
	{
		public Shader shader;
		public Texture mainTexture;
		public Color color = Color.white;
		public Vector2 mainTextureOffset, mainTextureScale = new Vector2(1, 1);
		public Material(Shader shader) { this.shader = shader; }
		public Material(Material source) { name = source.name; shader = source.shader; mainTexture = source.mainTexture; color = source.color; mainTextureOffset = source.mainTextureOffset; mainTextureScale = source.mainTextureScale; }
		/// <summary>
		/// Only _MainTex is kept, and an offset or scale for any other texture property is dropped.
		/// Unity stores it for that property.
		/// </summary>
		public void SetTextureOffset(string prop, Vector2 offset) { if (prop == "_MainTex") mainTextureOffset = offset; }
		public void SetTextureScale(string prop, Vector2 scale) { if (prop == "_MainTex") mainTextureScale = scale; }
	}

	public class Mesh : Object { }

	public class Renderer : Component
	{
		Material[] m_Materials = new Material[0];
		bool m_Instanced;
		public bool enabled = true;
		public Material sharedMaterial
		{
			get { return m_Materials.Length > 0 ? m_Materials[0] : null; }
			set { m_Materials = value == null ? new Material[0] : new[] { value }; m_Instanced = false; }
		}
		public Material[] sharedMaterials { get { return (Material[])m_Materials.Clone(); } set { m_Materials = value ?? new Material[0]; m_Instanced = false; } }
		public Material material
		{
			get
			{
				// as in Unity, the first use makes the renderer's own copies of its materials
				if (!m_Instanced) { m_Materials = m_Materials.Select(m => m == null ? null : new Material(m)).ToArray(); m_Instanced = true; }
				// The copies made above keep their sources' names. Unity adds (Instance) to the
				// name of a material it instances.
				return sharedMaterial;
			}
			set { sharedMaterial = value; }
		}
	}

	public class MeshRenderer : Renderer { }

	public class SkinnedMeshRenderer : Renderer
	{
		public Mesh sharedMesh;
		public Transform[] bones = new Transform[0];
	}

	public class MeshFilter : Component
	{
		public Mesh sharedMesh;
	}

	public enum TextureFormat { Alpha8 = 1, ARGB4444 = 2, RGB24 = 3, RGBA32 = 4, ARGB32 = 5, RGB565 = 7 }

	public class Texture : Object
	{
		protected int m_Width, m_Height;
		public int width { get { return m_Width; } }
		public int height { get { return m_Height; } }
	}

	// Pixels are kept only once the game reads or writes them; a texture loaded as missing art stays blank.
	public class Texture2D : Texture
	{
		Color32[] m_Pixels;
		public Texture2D(int width, int height) { m_Width = width; m_Height = height; }
		/// <summary>
		/// format and mipmap are ignored, so pixels are always kept as full RGBA Color32. For
		/// example, an RGB24 texture keeps and returns any alpha it is given. Unity would drop that
		/// channel and read it back as 1.
		/// </summary>
		public Texture2D(int width, int height, TextureFormat format, bool mipmap) : this(width, height) { }
		Color32[] Pixels { get { return m_Pixels ??= new Color32[Math.Max(0, m_Width * m_Height)]; } }
		public Color32[] GetPixels32() { return (Color32[])Pixels.Clone(); }
		public Color[] GetPixels() { return Pixels.Select(c => (Color)c).ToArray(); }
		public void SetPixels32(Color32[] colors) { CheckSize(colors.Length); m_Pixels = (Color32[])colors.Clone(); }
		public void SetPixels(Color[] colors) { CheckSize(colors.Length); m_Pixels = colors.Select(c => (Color32)c).ToArray(); }
		public void Apply() { }
		public void Apply(bool updateMipmaps) { }
		void CheckSize(int n) { if (n != m_Width * m_Height) throw new ArgumentException("Array size must be at least width*height"); }

		public byte[] EncodeToPNG()
		{
			MemoryStream raw = new MemoryStream();
			Color32[] px = Pixels;
			for (int y = m_Height - 1; y >= 0; y--)
			{
				raw.WriteByte(0);
				for (int x = 0; x < m_Width; x++) { Color32 c = px[y * m_Width + x]; raw.Write(new[] { c.r, c.g, c.b, c.a }, 0, 4); }
			}
			MemoryStream z = new MemoryStream();
			using (ZLibStream zs = new ZLibStream(z, CompressionLevel.Fastest, true)) raw.WriteTo(zs);
			MemoryStream png = new MemoryStream();
			png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, 0, 8);
			byte[] ihdr = new byte[13];
			BE(ihdr, 0, m_Width); BE(ihdr, 4, m_Height); ihdr[8] = 8; ihdr[9] = 6;
			Chunk(png, "IHDR", ihdr); Chunk(png, "IDAT", z.ToArray()); Chunk(png, "IEND", new byte[0]);
			return png.ToArray();
		}
		static void BE(byte[] b, int i, int v) { b[i] = (byte)(v >> 24); b[i + 1] = (byte)(v >> 16); b[i + 2] = (byte)(v >> 8); b[i + 3] = (byte)v; }
		static void Chunk(Stream s, string type, byte[] data)
		{
			byte[] head = new byte[8]; BE(head, 0, data.Length);
			for (int i = 0; i < 4; i++) head[4 + i] = (byte)type[i];
			s.Write(head, 0, 8); s.Write(data, 0, data.Length);
			uint crc = 0xFFFFFFFF;
			foreach (byte b in head.Skip(4).Concat(data))
			{
				crc ^= b;
				for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1;
			}
			byte[] c = new byte[4]; BE(c, 0, (int)~crc); s.Write(c, 0, 4);
		}
	}

	public class Font : Object { }

	public enum ScaleMode { StretchToFill, ScaleAndCrop, ScaleToFit }

	public class GUIElement : Behaviour
	{
		public virtual Rect GetScreenRect() { return new Rect(0, 0, 0, 0); }
		public bool HitTest(Vector3 screenPosition) { return GetScreenRect().Contains(screenPosition); }
	}

	public class GUITexture : GUIElement
	{
		public Texture texture;
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
		public Rect pixelInset;
		public override Rect GetScreenRect()
		{
			// as in Unity: the element sits at its viewport position, sized by its scale plus the pixel inset
			Vector3 p = transform.position, s = transform.localScale;
			float w = s.x * Screen.width, h = s.y * Screen.height;
			return new Rect(p.x * Screen.width - w * 0.5f + pixelInset.x, p.y * Screen.height - h * 0.5f + pixelInset.y, w + pixelInset.width, h + pixelInset.height);
		}
	}

	public class GUIText : GUIElement
	{
		Material m_Material;
		public string text = "";
		public Font font;
		public Vector2 pixelOffset;
		public TextAnchor anchor = TextAnchor.UpperLeft;
		public Material material { get { return m_Material ??= new Material((Shader)null) { name = "Font Material" }; } set { m_Material = value; } }
	}

	public static class Graphics
	{
		public static void DrawTexture(Rect screenRect, Texture texture, Rect sourceRect, int leftBorder, int rightBorder, int topBorder, int bottomBorder) { }
	}
}
