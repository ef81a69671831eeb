/*
 * Static helpers for UI widgets. They draw an integer across a row of digit sprites, show or hide
 * a sprite by name, play an animation clip forward or backward, shift widget depths under an
 * object, and format millisecond Unix times as date or time strings using format strings from text
 * data.
 */
using System;
using UnityEngine;

namespace DRAROTEC
{
	/// <summary>
	/// ユーティリティメソッド.
	/// </summary>
	public class SysUIUtil
	{
		/// <summary>  
		/// 数値をスプライトで表現する.
		/// 桁数よりも大きな数値は最大桁で切り捨てられる
		/// </summary>  
		/// <param name="sprites">桁数分のSpriteオブジェクト</param>  
		/// <param name="num">設定する数値(自然数)</param>  
		/// <param name="spriteNameFormat">固定文字列を含めたスプライト名のフォーマット(format系：数字部分に{0}を入れてください)</param>  
		/// <param name="isZeroFill">ゼロ詰めを行うか</param>  
		/// <param name="isAlignLeft">左寄せを行うか</param>  
		/// <param name="spriteNameMinus">[option]負号のスプライト</param>  
		/// <param name="spriteNamePlus">[option]正号のスプライト</param>  
		public static void SetNumberSprite(UISprite[] sprites, int num, string spriteNameFormat,  
		                                   bool isZeroFill = false, bool isAlignLeft = false,  
		                                   string spriteNameMinus = null, string spriteNamePlus = null)  
		{  
			// Index 0 is the leftmost slot, because digits are written from index loopStart
			// downward starting with the ones digit.
			int digit = sprites.Length;  
			// Largest value that fits, e.g. 3 sprites give 999; larger values show as all nines.
			int max = (int)Math.Pow(10, digit) - 1;  
			// 桁数以上だったら切り捨て  
			if (num > max) num = max;  

			// 負号オン  
			bool minus = false;
			bool plus = false;
			if (num < 0)  
			{  
				minus = true;  
				num *= -1;  
			}
			else if (num > 0 && spriteNamePlus != null)
			{
				plus = true;
			}
			
			// Right-aligned by default, so the ones digit goes in the last sprite.
			int loopStart = digit -1;  

			// 左寄せ  
			if (isAlignLeft)  
			{  
				// Counts the digits of num so that, e.g., 42 in 4 sprites gives loopStart 1, using
				// indices 0 and 1.
				int tmpNum = num / 10;  
				for (int i = 1; i < digit; i++)  
				{  
					if (tmpNum == 0)  
					{  
						loopStart = i - 1;  
						break;  
					}  

					tmpNum /= 10;  
				}  
				
				// 左寄せのゴミを消す  
				for (int j = digit -1; j > loopStart; j--)  
				{  
					sprites[j].enabled = false;  
				}  
				
				// 左に寄せるとき、負号を数値より左に持ってくる  
				if ((minus || plus) && loopStart < digit - 1) loopStart++;  
			}  

			for (int i = loopStart;i >= 0;i--)  
			{  
				//負号は0埋めが上手く行かない場合があるので、最初の一桁だけ無理やり入れる  
				if (num <= 0 && i < loopStart)  
				{  
					bool putSign = false;
					if (!isZeroFill)  
					{
						sprites[i].enabled = false;
						// Without zero fill the sign goes in the first blank slot left of the
						// digits, e.g. -42 in 4 right-aligned sprites gives blank, sign, 4, 2.
						putSign = minus || plus;
					}
					else
					{
						sprites[i].enabled = true;
						sprites[i].spriteName = string.Format(spriteNameFormat, 0);
						if (i == 0 )
						{
							// With zero fill the sign overwrites the zero at index 0, the leftmost
							// slot.
							putSign = minus || plus;
						}
					}
					
					if (putSign)
					{
						if (minus)
						{
							SetSpriteName(sprites[i], spriteNameMinus);
						}
						else if (plus)
						{
							SetSpriteName(sprites[i], spriteNamePlus);
						}
						// Clearing both flags keeps the sign from being written again into later
						// blank slots.
						minus = false;
						plus = false;
					}
				}
				else  
				{  
					int n = num % 10;  
					num /= 10;  
					sprites[i].enabled = true;  
					sprites[i].spriteName = string.Format(spriteNameFormat, n);  
				}  
			}  
		}  

		/// <summary>
		/// UISpriteのスプライト変更.
		/// </summary>
		/// <param name="spr">UISprite</param>
		/// <param name="name">スプライト名.アクティブ・非アクティブ制御し、スプライトを指定 nullまたは''の場合は非表示</param>
		public static void SetSpriteName(UISprite spr, string name)
		{
			// A null sprite is ignored; a null or empty name hides the sprite instead of clearing
			// its name.
			if (spr != null)
			{
				if (name != null && name.Length > 0)
				{
					spr.enabled = true;
					spr.spriteName = name;
				}
				else
				{
					spr.enabled = false;
				}
			}
		}

		/// <summary>
		/// Animationの逆再生を行う. アニメーション時間を戻り値で返すので、Animation中の自分に待機を掛ける場合などに使用.
		/// </summary>
		/// <param name="animation">Animationのコンポーネント</param>
		/// <param name="name">再生するAnimationクリップの名前.''の場合はcurrentClip(アクティブにチェックがあるシーンで再生されているAnimation)を使用</param>
		public static float PlayReverse(Animation animation, string name = "")
		{ 
			if (name == string.Empty)
			{
				if (animation.clip == null) return 0.0f;
				name = animation.clip.name;
			}
			
			float animLength = 0.0f;
			// Only states whose name matches are changed, so the return value stays 0 when no
			// state has that name.
			foreach (AnimationState state in animation)
			{
				if (state.name != name) continue;
				
				// Negative speed starting from the clip's end makes it run backward to the start
				// and stop there.
				state.speed = -1f;
				state.wrapMode = WrapMode.Once;
				state.time = state.length;
				animLength = state.length;
			}
			
			animation.Play(name);

			return animLength;
		}
		
		/// <summary>
		/// Animationの正再生を行う
		/// </summary>
		/// <param name="animation">Animationのコンポーネント</param>
		/// <param name="name">再生するAnimationクリップの名前.''の場合はcurrentClip(アクティブにチェックがあるシーンで再生されているAnimation)を使用</param>
		public static void PlayForward(Animation animation, string name = "")
		{
			if (name == string.Empty)
			{
				if (animation.clip == null) return;
				name = animation.clip.name;
			}
			
			foreach (AnimationState state in animation)
			{
				if (state.name != name) continue;
				
				state.speed = 1f;
				state.time = 0f;
				state.wrapMode = WrapMode.Once;
				
			}
			
			animation.Play(name);
		}

		/// <summary>
		/// 指定したオブジェクト以下の UIWidget の depth を加算する.
		/// </summary>
		/// <param name="go">対象</param>
		/// <param name="diff_depth">加算する depth</param>
		public static void AddDepthRecursively(GameObject go, int diff_depth)
		{
			// GetComponentsInChildren includes go itself and, with the default argument, only
			// active widgets.
			foreach (var widget in go.GetComponentsInChildren<UIWidget>())
			{
				widget.depth += diff_depth;
			}
		}


		/// <summary>
		/// UNIX時間を月/日/曜日 の形式に変換する.
		/// </summary>
		/// <param name="time">UNIX時間(ミリ秒)</param>
		/// <returns>日付</returns>
		public static string UnixTime2Day(long time)
		{
			string day = string.Empty;

			DateTime baseTime = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
			// Integer division drops the milliseconds, e.g. 1500 becomes 1 second; the result is
			// UTC with no conversion to local time.
			DateTime dateTime = baseTime.AddSeconds(time/1000);

			string format = SysTextData.GetText("common_time_format_date");
			day = dateTime.ToString(format);
			return day;
		}

		/// <summary>
		/// UNIX時間を時間:分 の形式に変換する.
		/// </summary>
		/// <param name="time">UNIX時間(ミリ秒)</param>
		/// <returns>時間</returns>
		public static string UnixTime2Time(long time)
		{
			string day = string.Empty;
			
			DateTime baseTime = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
			// Same conversion as UnixTime2Day; only the format key differs.
			DateTime dateTime = baseTime.AddSeconds(time/1000);
			
			string format = SysTextData.GetText("common_time_format_hours");
			day = dateTime.ToString(format);
			return day;
		}
	}
}
