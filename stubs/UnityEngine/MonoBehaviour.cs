// Stand-in for the engine's UnityEngine.MonoBehaviour: a script component run by the frame loop.
namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
	}
}
