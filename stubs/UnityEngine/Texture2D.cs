// Stand-in for the engine's UnityEngine.Texture2D: a 2D image. LoadImage reads the size of a PNG or JPEG
// (nothing is decoded to pixels).
namespace UnityEngine
{
	public class Texture2D : Texture
	{
		// A blank texture, as a placeholder asset.
		internal Texture2D() { }

		public Texture2D(int width, int height, TextureFormat format, bool mipmap, bool linear)
		{
			this.width = width;
			this.height = height;
		}

		public bool LoadImage(byte[] data)
		{
			int w, h;
			if (data == null || !(ReadPngSize(data, out w, out h) || ReadJpegSize(data, out w, out h))) return false;
			width = w;
			height = h;
			return true;
		}

		static bool ReadPngSize(byte[] d, out int w, out int h)
		{
			w = h = 0;
			if (d.Length < 24 || d[0] != 0x89 || d[1] != 'P' || d[2] != 'N' || d[3] != 'G') return false;
			w = (d[16] << 24) | (d[17] << 16) | (d[18] << 8) | d[19];
			h = (d[20] << 24) | (d[21] << 16) | (d[22] << 8) | d[23];
			return true;
		}

		// Walks the JPEG segments up to the first start-of-frame marker, which holds the height and width.
		static bool ReadJpegSize(byte[] d, out int w, out int h)
		{
			w = h = 0;
			if (d.Length < 4 || d[0] != 0xFF || d[1] != 0xD8) return false;
			int i = 2;
			while (i + 9 < d.Length)
			{
				if (d[i] != 0xFF) return false;
				int marker = d[i + 1];
				int length = (d[i + 2] << 8) | d[i + 3];
				if (marker >= 0xC0 && marker <= 0xCF && marker != 0xC4 && marker != 0xC8 && marker != 0xCC)
				{
					h = (d[i + 5] << 8) | d[i + 6];
					w = (d[i + 7] << 8) | d[i + 8];
					return true;
				}
				i += 2 + length;
			}
			return false;
		}
	}
}
