using UnityEngine;
using System.IO;
using System.Text;
using System.Security.Cryptography;

namespace DRAROTEC
{
	/// <summary>
	/// パスとファイルの小物.
	/// Paths are joined with '/', so the same call serves local paths and URLs.
	/// </summary>
	public static class SysFileUtil
	{
		/// <summary>
		/// Joins with exactly one '/' between the parts; an empty part gives the other unchanged.
		/// </summary>
		public static string PathCombine(string path1, string path2)
		{
			if (string.IsNullOrEmpty(path1)) return path2;
			if (string.IsNullOrEmpty(path2)) return path1;
			return path1.TrimEnd('/', '\\') + "/" + path2.TrimStart('/', '\\');
		}

		/// <summary>
		/// "Assets/..." のパスを実行環境のフルパスにする. Application.dataPath is the Assets folder itself.
		/// </summary>
		public static string AssetPathToFullPath(string assetPath)
		{
			const string AssetsFolder = "Assets";
			if (assetPath.StartsWith(AssetsFolder))
			{
				assetPath = assetPath.Substring(AssetsFolder.Length);
			}
			return PathCombine(Application.dataPath, assetPath);
		}

		/// <summary>
		/// Lower-case hex MD5 of the bytes.
		/// </summary>
		public static string MD5Sum(byte[] bytes)
		{
			using (MD5 md5 = MD5.Create())
			{
				byte[] hash = md5.ComputeHash(bytes);
				StringBuilder builder = new StringBuilder();
				foreach (byte b in hash)
				{
					builder.Append(b.ToString("x2"));
				}
				return builder.ToString();
			}
		}

		/// <summary>
		/// MD5 of a file's contents; a file that cannot be read gives null.
		/// </summary>
		public static string MD5Sum(string filename)
		{
			try
			{
				return MD5Sum(File.ReadAllBytes(filename));
			}
			catch (System.Exception)
			{
				return null;
			}
		}
	}
}
