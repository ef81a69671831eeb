using UnityEngine;
using System.IO;
using System.Text;
using Ionic.Zlib;

namespace DRAROTEC
{
	/// <summary>
	/// 端末内のファイル置き場.
	/// Temporary files live in the cache folder, the rest in the persistent data folder; with
	/// Compress the contents are stored deflated.
	/// </summary>
	public static class SysFileStorage
	{
		static string GetPath(string filename, SysFileStorageType storageType)
		{
			string root = (storageType & SysFileStorageType.Temporary) != 0 ? Application.temporaryCachePath : Application.persistentDataPath;
			return SysFileUtil.PathCombine(root, filename);
		}

		/// <summary>
		/// Throws when the file is missing or cannot be read.
		/// </summary>
		public static string ReadText(string filename, SysFileStorageType storageType)
		{
			byte[] bytes = File.ReadAllBytes(GetPath(filename, storageType));
			if ((storageType & SysFileStorageType.Compress) != 0)
			{
				bytes = DeflateStream.UncompressBuffer(bytes);
			}
			return Encoding.UTF8.GetString(bytes);
		}

		public static void WriteText(string filename, string text, SysFileStorageType storageType)
		{
			byte[] bytes = Encoding.UTF8.GetBytes(text);
			if ((storageType & SysFileStorageType.Compress) != 0)
			{
				bytes = DeflateStream.CompressBuffer(bytes);
			}
			string path = GetPath(filename, storageType);
			Directory.CreateDirectory(Path.GetDirectoryName(path));
			File.WriteAllBytes(path, bytes);
		}

		/// <summary>
		/// A missing file is no error.
		/// </summary>
		public static void DeleteFile(string filename, SysFileStorageType storageType)
		{
			File.Delete(GetPath(filename, storageType));
		}
	}
}
