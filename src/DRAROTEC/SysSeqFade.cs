using UnityEngine;

namespace DRAROTEC
{
	/// <summary>
	/// 画面フェードのシーケンス基底.
	/// One screen fade is shared by all fade sequences: alpha 1 is black, 0 is clear. The sequence
	/// moves it to its target over the given seconds and is done when it gets there; a time of
	/// zero or less sets it at once.
	/// </summary>
	public class SysSeqFade : SysSequenceBase
	{
		public const float DefaultTime = 0.2f;

		static float alpha_;

		float target_;
		float time_;

		public SysSeqFade(float target, float time) : base()
		{
			target_ = target;
			time_ = time;
		}

		protected override void cmdEntry()
		{
			alpha_ = time_ > 0.0f ? Mathf.MoveTowards(alpha_, target_, Time.deltaTime / time_) : target_;
			if (alpha_ == target_)
			{
				Done();
			}
		}
	}
}
