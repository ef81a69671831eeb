// Stand-in for the engine's UnityEngine.TextAsset: a text or binary file imported as an asset.
using System.Text;

namespace UnityEngine
{
	public class TextAsset : Object
	{
		readonly byte[] bytes_;

		public TextAsset() : this("") { }
		public TextAsset(string text) { bytes_ = Encoding.UTF8.GetBytes(text ?? ""); }

		public string text { get { return Encoding.UTF8.GetString(bytes_); } }
		public byte[] bytes { get { return bytes_; } }
	}
}
