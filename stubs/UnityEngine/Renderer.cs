// Stand-in for the engine's UnityEngine.Renderer: draws an object with its materials (held, not drawn).
namespace UnityEngine
{
	public class Renderer : Component
	{
		Material[] shared_ = new Material[0];
		Material[] instances_;

		public bool enabled { get; set; } = true;

		public Material sharedMaterial
		{
			get { return shared_.Length > 0 ? shared_[0] : null; }
			set
			{
				shared_ = new Material[] { value };
				instances_ = null;
			}
		}

		// Reading material gives the renderer its own copies of its shared materials.
		public Material material
		{
			get
			{
				var instances = materials;
				return instances.Length > 0 ? instances[0] : null;
			}
			set { sharedMaterial = value; instances_ = shared_; }
		}

		public Material[] materials
		{
			get
			{
				if (instances_ == null)
				{
					if (shared_.Length == 0) shared_ = new Material[] { new Material((Shader)null) };
					instances_ = new Material[shared_.Length];
					for (int i = 0; i < shared_.Length; i++)
						instances_[i] = shared_[i] != null ? new Material(shared_[i]) { name = shared_[i].name + " (Instance)" } : null;
					shared_ = instances_;
				}
				return (Material[])instances_.Clone();
			}
		}
	}
}
