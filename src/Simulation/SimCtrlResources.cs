/*
 * Caches the player's level, name, experience, stamina, licences, gold and gear, and mirrors them
 * onto a top-anchored resources panel. Each setter stores its value and forwards it only once the
 * panel exists. cmdCreate loads the prefab asynchronously and then replays every cached value, so
 * values may be set before creation. cmdAnimationIn slides the panel's animated root down into
 * place over fifteen calls. While press acceptance is on, either shop-related button yields an
 * input result that opens the shop window.
 */
using DRAROTEC;


namespace Simulation {
        public class SimCtrlResources : SysCommandExecuter
        {
		/// <summary>
		/// SPAN is the number of cmdAnimationIn steps. FROM is the root's starting Y offset, which
		/// shrinks linearly to 0.
		/// </summary>
		const float SPAN					= 15.0f;
		const float FROM					= 300.0f;
						
		//! **PRIVATE**
                private float			counter_;
                private SysResourceRequest	resRequest_;
                private UnityEngine.GameObject	goResources_;
                private SimUIResources		resources_;
		/// <summary>
		/// Cached active state, applied when the panel is created.
		/// </summary>
		private bool			isDisplay_;
		private int			level_;
		private string			name_;
		private int			exp_;
		private int			expMax_;
		private float			expBar_;
		private int			stamina_;
		private int			staminaMax_;
		private float			staminaBar_;
		/// <summary>
		/// Passed through unchanged. The panel hides its timer for negative values.
		/// </summary>
		private int			staminaTime_;
		private int			license_;
		private int			licenseMax_;
		private int			gold_;
		private int			gear_;

		private SimWindowInputResult	inputResult_;
		private bool			isAcceptTap_;


		//! １: 表示ＴＯＧＧＬＥ
                public bool	isDisplay
                {
			// Stored even without a panel. cmdCreate reapplies it after instantiating.
			set
			{
				isDisplay_	= value;
				if	( goResources_ != null )
				{
					goResources_.SetActive( isDisplay_ );
				}
			}
			get
			{
				return	isDisplay_;
			}
		}
		//! １: レベル
		public int	level
		{
			get { return level_; }
			set
			{
				level_	= value;
				if	( resources_ != null )
				{
					resources_.level	= level_;
				}
			}
		}
		//! １: 名前
		public string	name
		{
			get { return name_; }
			set
			{
				name_	= value;
				if	( resources_ != null )
				{
					resources_.name	= name_;
				}
			}
		}
		//! １: 経験値
		public int	exp
		{
			get { return exp_; }
			set
			{
				exp_	= value;
				if	( resources_ != null )
				{
					// The panel formats exp with expMax, so setting either one redraws both from
					// the cached pair.
					resources_.SetExp( exp_, expMax_ );
				}
			}
		}
		//! １: 経験値最大値
		public int	expMax
		{
			get { return expMax_; }
			set
			{
				expMax_	= value;
				if	( resources_ != null )
				{
					resources_.SetExp( exp_, expMax_ );
				}
			}
		}
		//! １: 経験値バー
		public float	expBar
		{
			get { return expBar_; }
			set
			{
				expBar_	= value;
				if	( resources_ != null )
				{
					resources_.expBar	= expBar_;
				}
			}
		}
		//! １: スタミナ
		public int	stamina
		{
			get { return stamina_; }
			set
			{
				stamina_	= value;
				if	( resources_ != null )
				{
					// Stamina and its maximum are sent together. The panel shows any surplus above
					// the maximum.
					resources_.SetStamina( stamina_, staminaMax_ );
				}
			}
		}
		//! １: スタミナ最大値
		public int	staminaMax
		{
			get { return staminaMax_; }
			set
			{
				staminaMax_	= value;
				if	( resources_ != null )
				{
					resources_.SetStamina( stamina_, staminaMax_ );
				}
			}
		}
		//! １: スタミナバー
		public float	staminaBar
		{
			get { return staminaBar_; }
			set
			{
				staminaBar_	= value;
				if	( resources_ != null )
				{
					resources_.staminaBar	= staminaBar_;
				}
			}
		}
		//! １: スタミナ回復時間
		public int	staminaTime
		{
			get { return staminaTime_; }
			set
			{
				staminaTime_	= value;
				if	( resources_ != null )
				{
					resources_.staminaTime	= staminaTime_;
				}
			}
		}
		//! １: ライセンス
		public int	license
		{
			get { return license_; }
			set
			{
				license_	= value;
				if	( resources_ != null )
				{
					// license and licenseMax both redraw all three licence slots through
					// updateLicense_.
					updateLicense_();
				}
			}
		}
		//! １: ライセンス最大値
		public int	licenseMax
		{
			get { return licenseMax_; }
			set
			{
				licenseMax_	= value;
				if	( resources_ != null )
				{
					updateLicense_();
				}
			}
		}
		//! １: ゴールド
		public int	gold
		{
			get { return gold_; }
			set
			{
				gold_	= value;
				if	( resources_ != null )
				{
					resources_.gold	= gold_;
				}
			}
		}
		//! １: ギア
		public int	gear
		{
			get { return gear_; }
			set
			{
				gear_	= value;
				if	( resources_ != null )
				{
					resources_.gear	= gear_;
				}
			}
		}


		//! ボタン押し始め受付開始
		public void	BeginAcceptButtonPress()
		{
			//--------
			if	( resources_ == null )
			{
				// Unlike the menu title, nothing is recorded when the panel is missing. Presses
				// are only hooked if this is called after cmdCreate.
				return;
			}

			//--------
			if	( isAcceptTap_ )
			{
				return;
			}

			// Either button may be absent from the prefab. Each present one gets the same handler,
			// and isAcceptTap_ keeps it to one subscription.
			if	( resources_.buttonEarlyLimit != null )
			{
				resources_.buttonEarlyLimit.onPressOn	+= OnPressShop;
			}

			if	( resources_.buttonAddHaguruma!= null )
			{
				resources_.buttonAddHaguruma.onPressOn	+= OnPressShop;
			}

			//--------
			inputResult_	= null;
			isAcceptTap_	= true;
		}
		//! ボタン押し始め受付終了
		public void	EndAcceptButtonPress()
		{
			//--------
			if	( !isAcceptTap_ )
			{
				return;
			}
			// Cleared before the null check so a later Begin can hook the buttons again after a
			// release.
			isAcceptTap_	= false;

			if	( resources_ == null )
			{
				return;
			}

			if	( resources_.buttonEarlyLimit != null )
			{
				resources_.buttonEarlyLimit.onPressOn	-= OnPressShop;
			}

			if	( resources_.buttonAddHaguruma!= null )
			{
				resources_.buttonAddHaguruma.onPressOn	-= OnPressShop;
			}
		}


		//! 入力結果
		public SimWindowInputResult	inputResult
		{
			get { return inputResult_; }
		}


		//! 生成
                public void	cmdCreate()
                {
			//--------
                        switch	( phase )
                        {
                        	case	0:
                        		{
						if	( resources_ != null )
						{
							Done();
							return;
						}

						// Phase 1 polls this load and instantiates the panel once isDone.
						resRequest_	= SysResourceLoader.Load( "Assets/Sim Assets/Interfaces/Prefabs/Top/SimMainResources_launch.prefab", SysResourceLoadType.Async );
						++phase;
					}
					break;
                        	case	1:
                        		{
						if	( !resRequest_.isDone )
						{
							return;
						}

						// The instance's active state is not set here. It comes from the replayed
						// isDisplay below.
						goResources_	= SysUIPanelManager.Instantiate2d( SysUIPanelId.Main, SysUIAnchorType.Top, resRequest_.prefab );
						resources_	= goResources_.GetComponent<SimUIResources>();
						// Re-runs every setter to push the cached values into the new prefab.
						// staminaTime is reapplied here as well.
						isDisplay	= isDisplay_;
						level		= level_;
						name		= name_;
						exp		= exp_;
						expMax		= expMax_;
						expBar		= expBar_;
						stamina		= stamina_;
						staminaMax	= staminaMax_;
						staminaBar	= staminaBar_;
						staminaTime	= staminaTime_;
						gold		= gold_;
						gear		= gear_;
						// There is no license or licenseMax replay, so the slots are drawn
						// directly.
						updateLicense_();

						Done();
					}
					break;
			}
		}
		//! 破棄
                public void	cmdDestroy()
                {
			//--------
			release_();

			Done();
                }


		//! アニメーション入場
                public void	cmdAnimationIn()
                {
			// Read before the switch, so the panel must already exist from cmdCreate on every
			// entry.
			UnityEngine.GameObject	goRoot	= resources_.inAnimation.gameObject;
			switch	( phase )
			{
				case	0:
					{
						// Shows the panel if hidden and restarts the counter.
						if	( !isDisplay )
						{
							isDisplay	= true;
						}
						counter_	= 0.0f;
					}
					goto case 1;
				case	1:
					{
						// phase is set because case 0 falls in by goto. Each entry adds 1, giving
						// Y = 300 × (15 − counter) / 15: 280 on the first call, 200 on the fifth
						// and 0 on the fifteenth, which calls Done.
						phase		= 1;
						counter_	= UnityEngine.Mathf.Clamp( counter_ + 1.0f, 0.0f, SPAN );

						//--------
						goRoot.transform.SetLocalPositionY( FROM * ( SPAN - counter_ ) / SPAN );
						if	( counter_ >= SPAN )
						{
							Done();
						}
						break;
					}
			}
                }


		//! 破棄時処理
		protected override void	OnDestroy()
		{
			//--------
			release_();

			//--------
			base.OnDestroy();
		}


		//! 破棄 **PRIVATE**
                private void	release_()
                {
			//--------
			if	( goResources_ != null )
			{
				UnityEngine.GameObject.Destroy( goResources_ );
				goResources_	= null;
			}
			resources_	= null;

			//--------
			if	( resRequest_ != null )
			{
				resRequest_.UnloadAsset();
				resRequest_	= null;
			}
                }


		//! ライセンス更新 **PRIVATE**
		private void	updateLicense_()
		{
			if	( resources_ == null )
			{
				return;
			}
			// Slot n (1 to 3) is NONE when licenseMax < n, NG when license < n, and OK otherwise.
			// Example: license 1 with licenseMax 2 gives OK, NG, NONE.
			resources_.license1	= ( licenseMax <= 0 ) ? SimUIResources.LICENSE.NONE :
						  ( license <= 0 ) ? SimUIResources.LICENSE.NG :
						  SimUIResources.LICENSE.OK;
			resources_.license2	= ( licenseMax <= 1 ) ? SimUIResources.LICENSE.NONE :
						  ( license <= 1 ) ? SimUIResources.LICENSE.NG :
						  SimUIResources.LICENSE.OK;
			resources_.license3	= ( licenseMax <= 2 ) ? SimUIResources.LICENSE.NONE :
						  ( license <= 2 ) ? SimUIResources.LICENSE.NG :
						  SimUIResources.LICENSE.OK;
		}


		//! ショップコールバック
		private void		OnPressShop( int buttonNo )
		{
			// Both buttons produce this result, a Top change to a new SimShopWindow with Shop
			// selected. It replaces any unread earlier result.
			inputResult_	= new SimWindowInputResult()
				{
					changeType	= SimWindowChangeType.Top,
					nextWindow	= new SimShopWindow(),
					select		= SimMenuButtonSelect.Shop
				};
		}


        }
}
