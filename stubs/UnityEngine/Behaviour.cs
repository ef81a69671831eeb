// Stand-in for the engine's UnityEngine.Behaviour: a component that can be enabled.
namespace UnityEngine
{
	public class Behaviour : Component
	{
		public bool enabled { get; set; } = true;
	}
}
