/*
 * Collects a birth year and month. BeginAcceptButtonPress resets result and attaches the OK
 * handler. On a press, the handler parses both input fields and checks them against the current
 * date from SysTime. It sets result to 1 for an impossible date, or to 2 after storing year and
 * month. The caller polls result and then calls EndAcceptButtonPress.
 */
using UnityEngine;
using System;
using DRAROTEC;

namespace Simulation
{
	public class SimUIAgeDialog : MonoBehaviour 
	{
		public int result 
		{ 
			get { return result_; } 
		}
		
		public int year
		{
			get { return year_; }
		}

		public int month 
		{ 
			get { return month_; }
		}
		

		public Animation animation
		{
			get { return _animation; }
		}

		public void Setup()
		{
		}

		// ボタン押下受付開始
		public void BeginAcceptButtonPress()
		{
			result_ = 0;
			_okButton.onPressOn += OnButtonPressOn;
		}
		
		// 終了
		public void EndAcceptButtonPress()
		{
			_okButton.onPressOn -= OnButtonPressOn;
		}
		
		// ボタン押下
		protected void OnButtonPressOn(int buttonNo)
		{
			// Empty fields fall back to 1990 and 1 so parsing has input; non-numeric text makes
			// int.Parse throw, and result_ is then left unchanged.
			if( _yearInput.value == string.Empty ){ _yearInput.value = "1990"; }
			if( _monthInput.value == string.Empty ){ _monthInput.value = "1"; }
			int year  = int.Parse( _yearInput.value );
			int month = int.Parse( _monthInput.value );
			// A month outside 1 to 12, a future year, or the current year with a later month gives
			// 1. For example, with the current month 3, the current year with 4 gives 1, and with
			// 3 gives 2.
			DateTime today = SysTime.GetDateTime();
			//年齢計算
			if( 12 < month || month <= 0 )
			{
				result_ = 1;
				
				return;
			}
			if ( today.Year < year )
			{
				result_ = 1;

				return;
			}
			else
			if ( today.Year == year && today.Month < month )
			{
				result_ = 1;
				return;
			}
			
			// year_ and month_ change only on a valid entry; until then year_ keeps its initial
			// 3000.
			year_ = year;
			month_ = month;

			result_ = 2;
		}
		
		[SerializeField] Animation _animation;

		[SerializeField] private UIInput _yearInput;
		[SerializeField] private UIInput _monthInput;
		[SerializeField] private SimUIButton _okButton;

		int year_ = 3000;
		private static readonly DateTime UnixEpoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).Add(new TimeSpan(9, 0, 0));
		int result_;
		int month_;
		
		static DateTime FromUnixTime(long unixTime)
		{
			return UnixEpoch.AddSeconds(unixTime);
		}
		SimUIDialogButton[] buttons_;
		int numButton_;
		
		// 結果
		public class Button
		{
			/// <summary>
			/// These match the values OnButtonPressOn stores: 0 after BeginAcceptButtonPress, 2
			/// after a valid entry.
			/// </summary>
			public const int None = 0;
			public const int OK = 2;
		}
	}
}
