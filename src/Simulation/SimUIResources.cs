/*
 * Formats player resource values onto the resources panel's labels, sprites and buttons. Values
 * arrive through write-only setters, each turning its value into display text, a fill amount or
 * sprite visibility. Three licence slots each toggle a pair of sprites according to a LICENSE
 * state. On every frame, Update hides the early-limit button. It also dims both shop-related
 * buttons during a tutorial, a tutorial arrow or area, pending event news, a running scenario, or
 * when back is disabled.
 */
using UnityEngine;


using DRAROTEC;


namespace Simulation
{
	public class SimUIResources : MonoBehaviour
	{

		/// <summary>
		/// Display caps applied through Clamp. Gold of 1234567890 shows as 999999999.
		/// </summary>
		public const int MAX_GOLD = 999999999;
		public const int MAX_GEAR = 9999999;
		//! **PRIVATE**
		[SerializeField] private	UILabel		_labelResourceLevel;
		[SerializeField] private	UILabel		_labelResourceName;
		[SerializeField] private	UILabel		_labelResourceExp;
		[SerializeField] private	UILabel		_labelResourceStamina;
		[SerializeField] private	UILabel		_labelResourceEarlyLimit;
		[SerializeField] private	UISprite	_labelResourceLicense1;
		[SerializeField] private	UISprite	_labelResourceLicense1d;
		[SerializeField] private	UISprite	_labelResourceLicense2;
		[SerializeField] private        UISprite	_labelResourceLicense2d;
		[SerializeField] private	UISprite	_labelResourceLicense3;
		[SerializeField] private	UISprite	_labelResourceLicense3d;
		[SerializeField] private	UILabel		_labelResourceGold;
		[SerializeField] private	UILabel		_labelResourceGear;
		[SerializeField] private	UILabel		_labelStaminaTime;
		[SerializeField] private	GameObject	_goStaminaTime;
		[SerializeField] private	UISprite	_sprStaminaBar;
		[SerializeField] private	UISprite	_sprExpBar;
		[SerializeField] private	SimUIButton     _btnEarlyLimit;
		[SerializeField] private	SimUIButton     _btnAddHaguruma;
		[SerializeField] private	Animation	_rootAnimation;
		private string			_temp_early_limit = string.Empty;

		//! レベル書式
		public int		level
		{
			set { _labelResourceLevel.text = value.ToString(); }
		}
		//! 名前書式
		public string		name
		{
			set { _labelResourceName.text = value; }
		}
		//! 経験書式
		public float		expBar
		{
			// Clamped to 0..1, so 1.3 draws a full bar and −0.2 an empty one.
			set { _sprExpBar.fillAmount = UnityEngine.Mathf.Clamp01( value ); }
		}
		//! 経験書式
		public void	SetExp( int exp, int expMax )
		{
			_labelResourceExp.text	= "{0}/{1}".FormatString( exp, expMax );
		}
		//! スタミナ書式
		public void	SetStamina( int stamina, int staminaMax )
		{
			// Within the maximum it shows "80/100". Above it, stamina 120 with max 100 shows
			// "100/100 (+20)".
			if	( staminaMax >= stamina )
			{
				_labelResourceStamina.text	= "{0}/{1}".FormatString( stamina, staminaMax );
			}
			else
			{
				_labelResourceStamina.text	= "{0}/{0} (+{1})".FormatString( staminaMax, ( stamina - staminaMax ) );
			}
		}
		//! スタミナ回復時間書式
		public int	staminaTime
		{
			set
			{
				// A negative value hides the timer. Otherwise the value is split by 60 into hours
				// and two-digit minutes: 125 gives "2:05", and 6000 or more is capped at "99:59".
				_goStaminaTime.SetActive( value >= 0 );
				if	( value < 0 )
				{
					return;
				}
				int	hour	= value / 60;
				int	min	= value % 60;
				if	( hour >= 100 )
				{
					hour	= 99;
					min	= 59;
				}
				_labelStaminaTime.text	= "{0}:{1:D2}".FormatString( hour, min );
			}
		}
		//! スタミナバー書式
		public float		staminaBar
		{
			set { _sprStaminaBar.fillAmount = UnityEngine.Mathf.Clamp01( value ); }
		}


		//! ライセンス書式列挙
		public enum LICENSE
		{
			/// <summary>
			/// NONE hides both sprites of a slot, NG shows both, and OK shows only the first.
			/// </summary>
			NONE,
			NG,
			OK,
		}
		//! セットライセンス
		public LICENSE license1
		{

			set
			{
				// If either sprite of the slot is unassigned, the setter does nothing.
				if (( _labelResourceLicense1 == null ) || ( _labelResourceLicense1d == null ))
				{
					return;
				}
				if ( value == LICENSE.NONE )
				{
					_labelResourceLicense1.enabled	= false;
					_labelResourceLicense1d.enabled	= false;
				}
				else
				if ( value == LICENSE.NG )
				{
					_labelResourceLicense1.enabled	= true;
					_labelResourceLicense1d.enabled	= true;
				}
				else
				if ( value == LICENSE.OK )
				{
					_labelResourceLicense1.enabled	= true;
					_labelResourceLicense1d.enabled	= false;
				}
			}
		}
		//! セットライセンス２
		public LICENSE license2
		{

			set
			{
				if (( _labelResourceLicense2 == null ) || ( _labelResourceLicense2d == null ))
				{
					return;
				}
				if ( value == LICENSE.NONE )
				{
					_labelResourceLicense2.enabled	= false;
					_labelResourceLicense2d.enabled	= false;
				}
				else
				if ( value == LICENSE.NG )
				{
					_labelResourceLicense2.enabled	= true;
					_labelResourceLicense2d.enabled	= true;
				}
				else
				if ( value == LICENSE.OK )
				{
					_labelResourceLicense2.enabled	= true;
					_labelResourceLicense2d.enabled	= false;
				}
			}
		}
		//! セットライセンス３
		public LICENSE license3
		{

			set
			{
				if (( _labelResourceLicense3 == null ) || ( _labelResourceLicense3d == null ))
				{
					return;
				}
				if ( value == LICENSE.NONE )
				{
					_labelResourceLicense3.enabled	= false;
					_labelResourceLicense3d.enabled	= false;
				}
				else
				if ( value == LICENSE.NG )
				{
					_labelResourceLicense3.enabled	= true;
					_labelResourceLicense3d.enabled	= true;
				}
				else
				if ( value == LICENSE.OK )
				{
					_labelResourceLicense3.enabled	= true;
					_labelResourceLicense3d.enabled	= false;
				}
			}
		}
		//! ゴールド書式
		public int		gold
		{
			// Only the upper bound is applied, so negative values show as they are.
			set { _labelResourceGold.text = Clamp(value, MAX_GOLD).ToString(); }
		}
		//! ギア書式
		public int		gear
		{
			set { _labelResourceGear.text = Clamp(value, MAX_GEAR).ToString(); }
		}
		//! ショップボタン
		public SimUIButton	buttonEarlyLimit
		{
			get { return _btnEarlyLimit; }
		}
		//! 歯車追加ボタン
		public SimUIButton  buttonAddHaguruma
		{
			get { return _btnAddHaguruma; }
		}
		//! アニメーション
		public Animation	inAnimation
		{
			get { return _rootAnimation; }
		}

		public void		Start()
		{
			// Fetches the localized early-limit text once, when the component starts.
			_temp_early_limit = SysTextData.GetText( "common_early_limit" );
		}


		public void		Update()
		{
			// Released with the menus' controls before a battle; destroyed at the frame's end.
			if ( !SimUIManager.isReady ) { return; }
			int	early_limit	= SimParamManager.jsonHome.earlyLimit;
			// Switched off every frame, so other code cannot keep it visible. Its dim state is
			// still updated below.
			_btnEarlyLimit.gameObject.SetActive( false );

			//--------
			bool	is_tutorial	= ( SimParamManager.jsonLoginData != null ) ? ( SimParamManager.jsonLoginData.nextTutorialId != 0 ) : false;
			// is_tutorial needs a nonzero nextTutorialId and is false when login data is missing.
			bool	is_area_arrow	= SimUIManager.tutorialArrow.isDisplay | SimUIManager.tutorialArea.isDisplay;
			bool	is_news		= ( SimParamManager.eventNewsScenario.Count > 0 );
			// Any one condition dims both buttons. With none true, both are undimmed again on the
			// next frame.
			bool	is_dim		= is_tutorial | is_area_arrow | is_news | SimSeqScenario.isExecScenario | !SimUIManager.enableBackButton;

			_btnAddHaguruma.isDim	= is_dim;
			_btnEarlyLimit.isDim	= is_dim;
		}


		/// <summary>
		/// Splits seconds into [hours, minutes, seconds]. 3725 gives [1, 2, 5].
		/// </summary>
		private int[]		convSec2Time( int sec )
		{
			int[]	res	= new int[3];
			res[2]	= sec % 60;	sec/= 60;
			res[1]	= sec % 60;	sec/= 60;
			res[0]	= sec;
			return	res;
		}
		/// <summary>
		/// Caps num at max: Clamp(5, 3) is 3 and Clamp(−2, 3) is −2.
		/// </summary>
		public int Clamp(int num, int max)
		{
			return (num <= max)? num : max;
		}
	}
}
