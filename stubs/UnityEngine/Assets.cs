// Stand-in for the Unity engine (UnityEngine.dll): assets loaded from Resources/ beside the binaries,
// and the components that hold or play them, with no rendering and no audio device.
using System.Buffers.Binary;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public class Texture : Object
	{
		public int width { get; protected set; }
		public int height { get; protected set; }
		public TextureWrapMode wrapMode { get; set; }
		public int anisoLevel { get; set; }
	}

	public class Texture2D : Texture
	{
		static readonly byte[] PngSignature = { 137, 80, 78, 71, 13, 10, 26, 10 };

		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
		}

		public Texture2D(int width, int height, TextureFormat format, bool mipmap) : this(width, height) { }

		// Takes the size from a PNG's header (the IHDR chunk right after the signature); false for
		// bytes that are not PNG.
		public bool LoadImage(byte[] data)
		{
			if (data == null || data.Length < 24 || !data.Take(8).SequenceEqual(PngSignature)) return false;
			width = BinaryPrimitives.ReadInt32BigEndian(new System.ReadOnlySpan<byte>(data, 16, 4));
			height = BinaryPrimitives.ReadInt32BigEndian(new System.ReadOnlySpan<byte>(data, 20, 4));
			return true;
		}
	}

	public class Material : Object { }
	public class AudioClip : Object { }

	public class TextAsset : Object
	{
		public byte[] bytes { get; private set; }

		internal TextAsset(byte[] bytes) { this.bytes = bytes; }
	}

	public class AudioSource : Behaviour
	{
		// No audio device: the clip that would play is printed.
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { System.Console.WriteLine("Sound: " + clip.name); }
	}

	public class CanvasGroup : Behaviour
	{
		public float alpha { get; set; } = 1f;
	}

	public class Animation : Behaviour { }

	public class Camera : Behaviour
	{
		public int pixelWidth { get { return Screen.width; } }
		public int pixelHeight { get { return Screen.height; } }

		// Orthographic, one world unit a pixel, centred on the camera's position.
		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			Vector3 p = transform.localPosition;
			return new Vector3(p.x + position.x - pixelWidth / 2f, p.y + position.y - pixelHeight / 2f, p.z + position.z);
		}
	}

	public static class Resources
	{
		// An asset's name is its path less the last extension: .txt and .bytes load as TextAsset,
		// .png as Texture2D, .wav as AudioClip; anything else, or nothing there, gives null.
		public static Object Load(string path)
		{
			string file = Path.Combine(System.AppContext.BaseDirectory, "Resources", path);
			string dir = Path.GetDirectoryName(file);
			string found = Directory.Exists(dir) ? Directory.GetFiles(dir).FirstOrDefault(f => Path.GetFileNameWithoutExtension(f) == Path.GetFileName(file)) : null;
			if (found == null) return null;
			Object asset;
			switch (Path.GetExtension(found))
			{
				case ".txt":
				case ".bytes":
					asset = new TextAsset(File.ReadAllBytes(found));
					break;
				case ".png":
					Texture2D texture = new Texture2D(0, 0);
					texture.LoadImage(File.ReadAllBytes(found));
					asset = texture;
					break;
				case ".wav":
					asset = new AudioClip();
					break;
				default:
					return null;
			}
			asset.name = Path.GetFileNameWithoutExtension(found);
			return asset;
		}

		public static void UnloadAsset(Object assetToUnload) { assetToUnload.mDestroyed = true; }
	}
}
