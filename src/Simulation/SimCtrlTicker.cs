/*
 * Manages a bottom-anchored ticker panel that cycles through a list of text lines. The list comes
 * from Setup with a ticker id or from direct assignment, and Lock freezes it against both.
 * cmdCreate loads the prefab asynchronously and reapplies the cached display state and list.
 * Update steps to the next line whenever the panel raises its change flag, wrapping at the end.
 * cmdAnimationIn slides the panel's root up from −300 to 0 over fifteen calls.
 */
using DRAROTEC;


namespace Simulation {
        public class SimCtrlTicker : SysCommandExecuter
        {
		const float SPAN					= 15.0f;
		const float FROM					= -300.0f;
						
		//! **PRIVATE**
                private float			counter_;
                private SysResourceRequest	resRequest_;
                private UnityEngine.GameObject	goTicker_;
                private SimUITicker		ticker_;
		private bool			isDisplay_;
		private string			text_;
		private string[]		texts_;
		private int			textNum_;
		/// <summary>
		/// While true, every texts assignment is ignored, including Setup and the replay in
		/// cmdCreate.
		/// </summary>
		private bool 			lock_;

		//! １: 表示ＴＯＧＧＬＥ
                public bool	isDisplay
                {
			set
			{
				isDisplay_	= value;
				if	( goTicker_ != null )
				{
					goTicker_.SetActive( isDisplay_ );
				}
			}
			get
			{
				return	isDisplay_;
			}
		}
		//! テキスト直接指定用
		public string	text
		{
			get { return text_; }
			set
			{
				// Shows one line without touching the list. The next change in Update overwrites
				// it.
				text_	= value;
				if	( ticker_ != null )
				{
					ticker_.text	= text_;
				}
			}
		}
		//! テキスト指定用
		public string[]	texts
		{
			get {return texts_;}
			set
			{
				// A null or empty list becomes two fixed entries, so texts_[0] and Update's
				// indexing always find a line. The index returns to the first line.
				if( !lock_ )
				{
					texts_	= value;
					textNum_	= 0;
					if	( ( texts_ == null ) || ( texts_.Length == 0 ) )
					{
						texts_	= new string[]{ "dummy1", "dummy2" };
					}
					if	( ticker_ != null )
					{
						ticker_.text	= texts_[0];
					}
		    	}
		   }
		}
		
		public bool Lock
		{
			set
			{
				lock_ = value;
			}
		}

		public void Setup( int tickerId )
		{
			// An id with no data leaves the current list unchanged.
			SimJsonTickerBaseData	data	= SimBaseDataUtil.GetTickerBaseData( tickerId );
			if( data != null )
			{
				texts	= data.tickers;

			}
		}

		//! 生成
                public void	cmdCreate()
                {
			//--------
                        switch	( phase )
                        {
                        	case	0:
                        		{
						if	( ticker_ != null )
						{
							Done();
							return;
						}

						resRequest_	= SysResourceLoader.Load( "Assets/Sim Assets/Interfaces/Prefabs/Top/SimMainTicker.prefab", SysResourceLoadType.Async );
						++phase;
					}
					break;
                        	case	1:
                        		{
						if	( !resRequest_.isDone )
						{
							return;
						}

						goTicker_	= SysUIPanelManager.Instantiate2d( SysUIPanelId.Main, SysUIAnchorType.Bottom, resRequest_.prefab );
						ticker_		= goTicker_.GetComponent<SimUITicker>();
						// Replaying texts shows the first line of the cached list, or of the fixed
						// entries if none was set.
						isDisplay	= isDisplay_;
						texts		= texts_;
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
			UnityEngine.GameObject	goRoot	= ticker_.inAnimation.gameObject;
			switch	( phase )
			{
				case	0:
					{
						if	( !isDisplay )
						{
							isDisplay	= true;
						}
						counter_	= 0.0f;
					}
					goto case 1;
				case	1:
					{
						// Same stepping as the resources panel, but FROM is negative. Y is −280 on
						// the first call, −140 on the eighth and 0 on the fifteenth.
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


		//! 更新
		public override void	Update()
                {
			//--------
			if	( ticker_ == null )
			{
				return;
			}

			//--------
			if	( texts_.Length == 0 )
			{
				return;
			}

			//--------
			if	( ticker_.change )
			{
				if	( ++textNum_ >= texts_.Length )
				{
					textNum_ = 0;
				}
				ticker_.text	= texts_[textNum_];
				ticker_.change	= false;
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
			if	( goTicker_ != null )
			{
				UnityEngine.GameObject.Destroy( goTicker_ );
				goTicker_	= null;
			}
			ticker_	= null;

			//--------
			if	( resRequest_ != null )
			{
				resRequest_.UnloadAsset();
				resRequest_	= null;
			}
                }

	}
}
