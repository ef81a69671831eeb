// Stand-in for the engine's UnityEngine.AnimatorStateInfo: which state an Animator layer is in.
namespace UnityEngine
{
	public struct AnimatorStateInfo
	{
		readonly string name_;

		internal AnimatorStateInfo(string name) { name_ = name; }

		// A name matches the state's full "Layer.State" path or its bare state name.
		public bool IsName(string name)
		{
			if (string.IsNullOrEmpty(name) || string.IsNullOrEmpty(name_)) return false;
			return name == name_ || ShortName(name) == ShortName(name_);
		}

		static string ShortName(string path) { return path.Substring(path.LastIndexOf('.') + 1); }
	}
}
