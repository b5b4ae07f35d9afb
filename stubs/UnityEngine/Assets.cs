// Stand-in for the Unity engine: assets (Texture, Texture2D, Material, Shader, AudioClip,
// AnimationClip, TextAsset, AssetBundle, ScriptableObject). There is no renderer: textures keep
// their pixels in memory, materials their values.
using System;
using System.IO;
using System.IO.Compression;
using System.Text;

namespace UnityEngine
{
	public enum TextureFormat
	{
		RGB24 = 3,
		ARGB32 = 5
	}

	public enum WrapMode
	{
		Default = 0,
		Once = 1,
		Loop = 2,
		PingPong = 4,
		ClampForever = 8
	}

	public class Texture : Object
	{
		internal int w;
		internal int h;

		public virtual int width { get { return w; } set { w = value; } }
		public virtual int height { get { return h; } set { h = value; } }
	}

	public sealed class Texture2D : Texture
	{
		Color[] pixels;

		public TextureFormat format { get; private set; }

		public Texture2D(int width, int height) : this(width, height, TextureFormat.ARGB32, true)
		{
		}

		/// <summary>
		/// The mipmap flag is ignored, and the texture has no mip levels; in Unity it gives the
		/// texture a mip chain.
		/// </summary>
		public Texture2D(int width, int height, TextureFormat format, bool mipmap)
		{
			Resize(width, height);
			this.format = format;
		}

		// The blank placeholder that stands for missing art.
		internal Texture2D() : this(2, 2)
		{
		}

		void Resize(int width, int height)
		{
			w = Math.Max(0, width);
			h = Math.Max(0, height);
			pixels = new Color[w * h];
		}

		public void SetPixel(int x, int y, Color color)
		{
			if (x >= 0 && y >= 0 && x < w && y < h)
				pixels[y * w + x] = color;
		}

		/// <summary>
		/// Nothing is uploaded, as there is no renderer; in Unity, Apply copies the pixels set so
		/// far to the graphics card.
		/// </summary>
		public void Apply()
		{
		}

		// No screen is drawn: the pixels read are blank.
		public void ReadPixels(Rect source, int destX, int destY)
		{
			for (int y = 0; y < (int)source.height; y++)
				for (int x = 0; x < (int)source.width; x++)
					SetPixel(destX + x, destY + y, Color.black);
		}

		// Reads the size of a PNG or JPEG image; its pixels stay blank.
		public bool LoadImage(byte[] data)
		{
			int iw, ih;
			if (!ImageSize(data, out iw, out ih))
				return false;
			Resize(iw, ih);
			return true;
		}

		internal static bool ImageSize(byte[] d, out int width, out int height)
		{
			width = height = 0;
			if (d == null)
				return false;
			if (d.Length >= 24 && d[0] == 0x89 && d[1] == (byte)'P' && d[2] == (byte)'N' && d[3] == (byte)'G')
			{
				width = (d[16] << 24) | (d[17] << 16) | (d[18] << 8) | d[19];
				height = (d[20] << 24) | (d[21] << 16) | (d[22] << 8) | d[23];
				return true;
			}
			if (d.Length >= 4 && d[0] == 0xFF && d[1] == 0xD8)
			{
				int i = 2;
				while (i + 9 < d.Length)
				{
					if (d[i] != 0xFF)
						return false;
					byte marker = d[i + 1];
					int len = (d[i + 2] << 8) | d[i + 3];
					if (marker >= 0xC0 && marker <= 0xC3)
					{
						height = (d[i + 5] << 8) | d[i + 6];
						width = (d[i + 7] << 8) | d[i + 8];
						return true;
					}
					i += 2 + len;
				}
			}
			return false;
		}

		public byte[] EncodeToPNG()
		{
			MemoryStream raw = new MemoryStream();
			for (int y = h - 1; y >= 0; y--)
			{
				raw.WriteByte(0);
				for (int x = 0; x < w; x++)
				{
					Color32 c = pixels[y * w + x];
					raw.WriteByte(c.r);
					raw.WriteByte(c.g);
					raw.WriteByte(c.b);
					raw.WriteByte(c.a);
				}
			}
			MemoryStream z = new MemoryStream();
			using (ZLibStream zs = new ZLibStream(z, CompressionLevel.Optimal, true))
				raw.WriteTo(zs);
			MemoryStream png = new MemoryStream();
			png.Write(new byte[] { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A }, 0, 8);
			byte[] ihdr = new byte[13];
			PutInt(ihdr, 0, w);
			PutInt(ihdr, 4, h);
			ihdr[8] = 8;
			ihdr[9] = 6;
			WriteChunk(png, "IHDR", ihdr);
			WriteChunk(png, "IDAT", z.ToArray());
			WriteChunk(png, "IEND", new byte[0]);
			return png.ToArray();
		}

		static void PutInt(byte[] b, int at, int v)
		{
			b[at] = (byte)(v >> 24);
			b[at + 1] = (byte)(v >> 16);
			b[at + 2] = (byte)(v >> 8);
			b[at + 3] = (byte)v;
		}

		static void WriteChunk(Stream s, string type, byte[] data)
		{
			byte[] len = new byte[4];
			PutInt(len, 0, data.Length);
			s.Write(len, 0, 4);
			byte[] t = Encoding.ASCII.GetBytes(type);
			s.Write(t, 0, 4);
			s.Write(data, 0, data.Length);
			uint crc = Crc(Crc(0xFFFFFFFFu, t), data) ^ 0xFFFFFFFFu;
			byte[] c = new byte[4];
			PutInt(c, 0, (int)crc);
			s.Write(c, 0, 4);
		}

		static uint Crc(uint crc, byte[] data)
		{
			foreach (byte b in data)
			{
				crc ^= b;
				for (int k = 0; k < 8; k++)
					crc = (crc & 1) != 0 ? 0xEDB88320u ^ (crc >> 1) : crc >> 1;
			}
			return crc;
		}
	}

	public class Shader : Object
	{
		/// <summary>
		/// Any name gives a new shader named after it, so a missing shader is never reported; Unity
		/// returns null for a shader it cannot find.
		/// </summary>
		public static Shader Find(string name)
		{
			Shader s = new Shader();
			s.name = name;
			return s;
		}
	}

	public class Material : Object
	{
		[SerializeField]
		Shader m_Shader;
		[SerializeField]
		Color m_Color = Color.white;
		[SerializeField]
		Texture m_MainTexture;

		public Material(Shader shader)
		{
			m_Shader = shader;
			name = shader is null ? "" : shader.name;
		}

		public Material(Material source)
		{
			m_Shader = source.m_Shader;
			m_Color = source.m_Color;
			m_MainTexture = source.m_MainTexture;
			name = source.name;
		}

		// The blank placeholder that stands for missing art.
		internal Material()
		{
		}

		public Shader shader { get { return m_Shader; } set { m_Shader = value; } }
		public Color color { get { return m_Color; } set { m_Color = value; } }
		public Texture mainTexture { get { return m_MainTexture; } set { m_MainTexture = value; } }
		public Vector2 mainTextureOffset { get; set; }
		public Vector2 mainTextureScale { get; set; } = Vector2.one;

		// The stand-in's shaders have the main colour and texture only.
		public bool HasProperty(string propertyName)
		{
			return propertyName == "_Color" || propertyName == "_MainTex";
		}

		public void SetColor(string propertyName, Color color)
		{
			if (propertyName == "_Color")
				m_Color = color;
		}

		public Color GetColor(string propertyName)
		{
			return propertyName == "_Color" ? m_Color : Color.clear;
		}

		public void SetTexture(string propertyName, Texture texture)
		{
			if (propertyName == "_MainTex")
				m_MainTexture = texture;
		}

		public Texture GetTexture(string propertyName)
		{
			return propertyName == "_MainTex" ? m_MainTexture : null;
		}

		public void SetTextureOffset(string propertyName, Vector2 offset)
		{
			if (propertyName == "_MainTex")
				mainTextureOffset = offset;
		}
	}

	public sealed class AudioClip : Object
	{
		public float length { get; internal set; }
	}

	public sealed class AnimationClip : Object
	{
		public float length { get; set; }
		public WrapMode wrapMode { get; set; }
	}

	public class TextAsset : Object
	{
		internal byte[] data = new byte[0];

		public byte[] bytes
		{
			get { return data; }
		}

		public string text
		{
			get { return Decode(data); }
		}

		// UTF-8 text without its byte order mark.
		internal static string Decode(byte[] data)
		{
			string s = Encoding.UTF8.GetString(data);
			return s.Length > 0 && s[0] == '\uFEFF' ? s.Substring(1) : s;
		}

		public override string ToString()
		{
			return text;
		}
	}

	public class ScriptableObject : Object
	{
		public static ScriptableObject CreateInstance(Type type)
		{
			return (ScriptableObject)Activator.CreateInstance(type, true);
		}

		public static T CreateInstance<T>() where T : ScriptableObject
		{
			return (T)CreateInstance(typeof(T));
		}
	}

	public class TrackedReference
	{
	}

	// An asset bundle file holds its main asset: a prefab in the JSON form that Resources reads, an
	// image (Texture2D), or else text (TextAsset).
	public sealed class AssetBundle : Object
	{
		Object main;

		public Object mainAsset
		{
			get { return main; }
		}

		internal static AssetBundle FromBytes(byte[] data, string name)
		{
			AssetBundle b = new AssetBundle();
			b.name = name;
			int i = 0;
			if (data.Length >= 3 && data[0] == 0xEF && data[1] == 0xBB && data[2] == 0xBF)
				i = 3;
			while (i < data.Length && (data[i] == ' ' || data[i] == '\t' || data[i] == '\r' || data[i] == '\n'))
				i++;
			int w, h;
			if (i < data.Length && data[i] == '{')
			{
				b.main = Resources.BuildPrefab(Encoding.UTF8.GetString(data, i, data.Length - i), name, name + ".assetbundle", null);
			}
			else if (Texture2D.ImageSize(data, out w, out h))
			{
				Texture2D t = new Texture2D(w, h);
				t.name = name;
				b.main = t;
			}
			else
			{
				TextAsset t = new TextAsset();
				t.data = data;
				t.name = name;
				b.main = t;
			}
			return b;
		}

		public static AssetBundle CreateFromFile(string path)
		{
			if (!File.Exists(path))
				return null;
			return FromBytes(File.ReadAllBytes(path), Path.GetFileNameWithoutExtension(path));
		}

		public Object Load(string name)
		{
			return Load(name, typeof(Object));
		}

		public Object Load(string name, Type type)
		{
			if (destroyed || main is null || (main.name != name && this.name != name))
				return null;
			if (type.IsInstanceOfType(main))
				return main;
			GameObject go = main as GameObject;
			return go is object && typeof(Component).IsAssignableFrom(type) ? go.GetComponent(type) : null;
		}

		/// <summary>
		/// The request is already finished when it is returned; in Unity, it completes on a later
		/// frame.
		/// </summary>
		public AssetBundleRequest LoadAsync(string name, Type type)
		{
			AssetBundleRequest r = new AssetBundleRequest();
			r.asset = Load(name, type);
			r.done = true;
			return r;
		}

		public bool Contains(string name)
		{
			return main is object && (main.name == name || this.name == name);
		}

		public void Unload(bool unloadAllLoadedObjects)
		{
			if (unloadAllLoadedObjects && main is object)
				main.destroyed = true;
			destroyed = true;
		}
	}

	public sealed class AssetBundleRequest : AsyncOperation
	{
		public Object asset { get; internal set; }
	}
}
