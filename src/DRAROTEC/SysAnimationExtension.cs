/*
 * Extension methods on a legacy Animation component that check whether clips are still playing and
 * start a named clip forward, backward or frozen on its last frame. Each play method falls back to
 * the default clip when the name is empty and adjusts every matching AnimationState before calling
 * Play.
 */
using UnityEngine;

namespace DRAROTEC
{
	public static class SysAnimationExtension
	{
		/// <summary>
		/// nameのアニメーションが再生中かを調べる
		/// </summary>
		public static bool IsAnimating(this Animation animation, string name)
		{
			// The indexer yields null when no clip with this name is attached, which counts as not
			// playing.
			AnimationState state = animation[name];
			if(state == null)
			{
				return false;
			}
			
			if (!state.enabled)
			{
				return false;
			}
			
			// A ClampForever state stays enabled after reaching its end, so a time at or past
			// length is treated as finished.
			if (state.wrapMode == WrapMode.ClampForever && state.time >= state.length)
			{
				return false;
			}
			
			return true;
		}
	
		/// <summary>
		/// 再生中のアニメーションがあるかを調べる
		/// </summary>
		public static bool IsAnimating(this Animation animation)
		{
			foreach (AnimationState state in animation)
			{
				if(state == null)
				{
					continue;
				}
				if (!state.enabled)
				{
					continue;
				}
				
				if (state.wrapMode == WrapMode.ClampForever && state.time >= state.length)
				{
					continue;
				}
				
				return true;
			}
			
			return false;
		}
	
		/// <summary>
		/// 順再生
		/// </summary>
		public static void PlayForward(this Animation animation, string name="")
		{
			if(name == string.Empty)
			{
				if(animation.clip == null)
				{
					return;
				}
				name = animation.clip.name;
			}
			
			foreach (AnimationState state in animation)
			{
				if(state.name != name)
				{
					continue;
				}
				
				state.speed = 1;
				state.time = 0;
				state.wrapMode = WrapMode.Once;
			}
			animation.Play(name);
		}

		/// <summary>
		/// 逆再生
		/// </summary>
		public static float PlayReverse(this Animation animation, string name="")
		{
			if(name == string.Empty)
			{
				if(animation.clip == null)
				{
					return 0.0f;
				}
				name = animation.clip.name;
			}
			
			float length = 0.0f;
			
			foreach (AnimationState state in animation)
			{
				if(state.name != name)
				{
					continue;
				}
				
				// Negative speed with time set to length plays from the last frame back toward
				// zero.
				state.speed = -1;
				state.wrapMode = WrapMode.Once;
				state.time = state.length;
				length = state.length;
			}
			animation.Play(name);
				
			// The length lets the caller know how long reverse playback lasts; it stays 0 when no
			// state matched the name.
			return length;
		}

		/// <summary>
		/// アニメーションを最終フレームの状態にする
		/// </summary>
		public static float SetLastFrame(this Animation animation, string name="")
		{
			if(name == string.Empty)
			{
				if(animation.clip == null)
				{
					return 0.0f;
				}
				name = animation.clip.name;
			}
			
			float length = 0.0f;
			
			foreach (AnimationState state in animation)
			{
				if(state.name != name)
				{
					continue;
				}
				
				// Zero speed holds the state at time = length, so Play shows the last frame
				// without advancing.
				state.speed = 0;
				state.wrapMode = WrapMode.Once;
				state.time = state.length;
				length = state.length;
			}
			animation.Play(name);
				
			return length;
		}
	}
}
