using UnityEngine;

namespace Rpg.Battle {
	/// <summary>
	/// Scales and speeds up every particle system under an effect. Sizes, speeds and gravity are
	/// taken from the values found at Awake, so scaling again does not compound.
	/// </summary>
	public class ScalableParticle : MonoBehaviour {

		public Transform CachedTrans { get; private set; }

		private ParticleSystem[] particles;
		private float[] baseSize;
		private float[] baseSpeed;
		private float[] baseGravity;
		private int[] baseMaxParticles;

		/// <summary>
		/// 再生中か (a particle system still has live particles).
		/// </summary>
		public bool IsPlaying {
			get {
				foreach (var ps in this.particles) {
					if (ps != null && ps.IsAlive()) return true;
				}
				return false;
			}
		}

		void Awake() {
			this.CachedTrans = transform;
			this.particles = GetComponentsInChildren<ParticleSystem>();
			int num = this.particles.Length;
			this.baseSize = new float[num];
			this.baseSpeed = new float[num];
			this.baseGravity = new float[num];
			this.baseMaxParticles = new int[num];
			for (int i = 0; i < num; ++i) {
				this.baseSize[i] = this.particles[i].startSize;
				this.baseSpeed[i] = this.particles[i].startSpeed;
				this.baseGravity[i] = this.particles[i].gravityModifier;
				this.baseMaxParticles[i] = this.particles[i].maxParticles;
			}
		}

		/// <summary>
		/// スケール、再生速度、最大パーティクル数をまとめて設定. The count never rises above the
		/// system's own maximum.
		/// </summary>
		public void SetParameter(float scale, float speed, int maxParticleNum) {
			Scale(scale);
			for (int i = 0; i < this.particles.Length; ++i) {
				this.particles[i].playbackSpeed = speed;
				this.particles[i].maxParticles = Mathf.Min(this.baseMaxParticles[i], maxParticleNum);
			}
		}

		public void Scale(float scale) {
			for (int i = 0; i < this.particles.Length; ++i) {
				this.particles[i].startSize = this.baseSize[i] * scale;
				this.particles[i].startSpeed = this.baseSpeed[i] * scale;
				this.particles[i].gravityModifier = this.baseGravity[i] * scale;
			}
		}
	}
}
