// Stand-in for the engine's UnityEngine.Behaviour: a component that can be enabled.
namespace UnityEngine
{
	public class Behaviour : Component
	{
		bool enabled_ = true;
		public bool enabled
		{
			get { return enabled_; }
			set
			{
				if (enabled_ == value) return;
				enabled_ = value;
				if (this is MonoBehaviour mb) EngineHost.EnabledChanged_(mb);
			}
		}
		public bool isActiveAndEnabled { get { return enabled_ && !destroyed_ && gameObject.activeInHierarchy; } }
	}
}
