// Stand-in for the engine's UnityEngine.ParticleSystem: emits particles (held, not simulated or drawn).
namespace UnityEngine
{
	public class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }
		public float playbackSpeed { get; set; } = 1f;
		public float startSize { get; set; } = 1f;
		public float startSpeed { get; set; } = 5f;
		public float gravityModifier { get; set; }

		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
		// Particles are held, not simulated, so a system is alive while it plays.
		public bool IsAlive() { return isPlaying; }
		public int maxParticles { get; set; } = 1000;
	}
}
