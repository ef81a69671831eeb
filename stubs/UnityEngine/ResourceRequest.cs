// Stand-in for the engine's UnityEngine.ResourceRequest: the finished load of Resources.LoadAsync.
namespace UnityEngine
{
	public class ResourceRequest : AsyncOperation
	{
		public Object asset { get; internal set; }
	}
}
