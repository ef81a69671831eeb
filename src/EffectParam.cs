using UnityEngine;

public class EffectParam : MonoBehaviour {

	//!< アニメーションコンポーネント.
	private Animation[] m_anim;
	//!< パーティクルシステムコンポーネント.
	private ParticleSystem[] m_ps;
	//!< 再生スケール.
	public float EFFECT_SCALE = 1f;
	//!< 再生速度.
	public float EFFECT_SPEED = 1f;

	void Start()
	{
		// Components are collected once at Start, so animations or particle systems added to
		// children later are not sped up or scaled.
		m_anim = gameObject.GetComponentsInChildren<Animation>();
		m_ps = gameObject.GetComponentsInChildren<ParticleSystem>();

		SetPlaySpeed(EFFECT_SPEED);
		SetScale(new UnityEngine.Vector3(EFFECT_SCALE, EFFECT_SCALE, EFFECT_SCALE));
	}
	
	void Update()
	{
        if (m_anim != null)
		{
			foreach (Animation anim in m_anim)
			{
				if (anim != null)
				{
					if (anim.renderer != null)
					{
						// A renderer whose material alpha is zero or below is switched off each
						// frame and switched back on once alpha rises above zero.
						if (anim.renderer.material.color.a <= 0f)
						{
							anim.renderer.enabled = false;
						}
						else
						{
							anim.renderer.enabled = true;
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// 再生速度設定.
	/// </summary>
	/// <param name="speed">再生速度</param>
	public void SetPlaySpeed(float speed)
	{
		foreach (Animation anim in m_anim)
		{
			foreach (AnimationState anim_state in anim)
			{
				anim_state.speed = speed;
			}
		}
		foreach (ParticleSystem particle in m_ps)
		{
			particle.playbackSpeed = speed;
		}
	}

	/// <summary>
	/// スケール設定.
	/// </summary>
	/// <param name="scale">スケール</param>
	public void SetScale(Vector3 scale)
	{
		gameObject.transform.localScale = scale;
		// The ratio is the vector length divided by the square root of three, so a uniform scale
		// of s gives a ratio of s.
		float scale_ratio = scale.magnitude / Mathf.Sqrt(3f);
		foreach (ParticleSystem particle in m_ps)
		{
			// These multiply the current values, so calling SetScale again compounds: two calls
			// with ratio 2 give four times the start size.
			particle.startSize *= scale_ratio;
			particle.startSpeed *= scale_ratio;
			particle.gravityModifier *= scale_ratio;
		}
	}
}
