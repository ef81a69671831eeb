// Stand-in for the engine's UnityEngine.NetworkReachability: how the device reaches the internet.
namespace UnityEngine
{
	public enum NetworkReachability
	{
		NotReachable,
		ReachableViaLocalAreaNetwork,
	}
}
