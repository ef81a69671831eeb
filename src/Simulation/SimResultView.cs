/*
 * Builds and tears down the visual parts of the quest result screen. cmdCreate stores the quest
 * result passed as its first argument and starts asynchronous loads of the two prefabs. It polls
 * until both loads finish, then instantiates the result root and the background on the main panel
 * and takes the texture loader from the background. release_ runs from both cmdRelease and
 * OnDestroy; it destroys the instantiated objects and empties the icon and effect lists.
 */
using UnityEngine;
using System.Collections.Generic;
using DRAROTEC;

namespace Simulation
{
	/// <summary>
	/// クエストのリザルトウィンドウビュー
	/// </summary>
	public class SimResultView : SimPanelView
	{
		#region フィールド

		/// <summary>リソースリクエスト</summary>
		private SysResourceRequest[] requests_;
		
		/// <summary>画面のルート</summary>
		private SimUIResultRoot resultRoot_ = null;

		/// <summary>リザルト背景</summary>
		private GameObject goResultBg_ = null;

		/// <summary>ローダー</summary>
		private SimUITextureLoader texLoader_ = null;

		/// <summary>
		/// Stored from the first create argument; the cast throws if that argument is of another
		/// type.
		/// </summary>
		private SimJsonQuestResultData questResult_ = null;

		private List<SimUICommonIcon> bonusIcons_ = new List<SimUICommonIcon>( );
		private List<SimUICommonIcon> gearIcons_ = new List<SimUICommonIcon>( );
		private List<SimUICommonIcon> soulIcons_ = new List<SimUICommonIcon>( );

		private List<SimUIContinuationEff> bonusEffect_ = new List<SimUIContinuationEff>( );
		private List<SimUIContinuationEff> gearEffect_ = new List<SimUIContinuationEff>( );
		private List<SimUIContinuationEff> soulEffect_ = new List<SimUIContinuationEff>( );

		#endregion

		#region プロパティ

		/// <summary>画面のルート</summary>
		public SimUIResultRoot resultRoot			{ get { return resultRoot_; } }

		/// <summary>ローダー</summary>
		public SimUITextureLoader texLoader			{ get { return texLoader_; } }

		/// <summary>
		/// The properties return the list objects themselves, so items added through them are the
		/// same items release_ clears.
		/// </summary>
		public List<SimUICommonIcon> bonusIcons { get { return bonusIcons_; } }
		public List<SimUICommonIcon> gearIcons { get { return gearIcons_; } }
		public List<SimUICommonIcon> soulIcons { get { return soulIcons_; } }

		public List<SimUIContinuationEff> bonusEffect { get { return bonusEffect_; } }
		public List<SimUIContinuationEff> gearEffect { get { return gearEffect_; } }
		public List<SimUIContinuationEff> soulEffect { get { return soulEffect_; } }

		#endregion

		/// <summary>
		/// Paths are indexed by ResourceType, so their order must match the enum: ResultRoot (0)
		/// takes the first path and ResultBg (1) the second.
		/// </summary>
		private string[] ResourceNames = new string[]
		{
			"Assets/Sim Assets/Interfaces/Prefabs/Result/SimResultRoot.prefab" ,
			"Assets/Sim Assets/Interfaces/Prefabs/Result/SimBgResult.prefab" ,
		};

		#region 型定義

		/// <summary>
		/// リソースリクエストの種類
		/// </summary>
		private enum ResourceType
		{
			/// <summary>リザルトルート</summary>
			ResultRoot,
			/// <summary>リザルト背景</summary>
			ResultBg,

			/// <summary>リソースリクエストの数</summary>
			Num,
		}

		#endregion

		#region メソッド

		#region SimViewBaseメソッドオーバーライド (SimViewBase methods which are overridden)

		/// <summary>
		/// [MIT Callback] 作成時
		/// </summary>
		public override void cmdCreate()
		{
			switch( phase )
			{
				case 0:
					questResult_ = (SimJsonQuestResultData)args[0];

					// One request per ResourceType value before Num, which is 2. Both loads are
					// started together rather than one after another.
					requests_ = new SysResourceRequest[ (int)ResourceType.Num ];

					for( int i = 0; i < (int)ResourceType.Num; ++i )
					{
						requests_[ i ] = SysResourceLoader.Load( ResourceNames[ i ], SysResourceLoadType.Async );
					}

					phase = 1;
					break;

				case 1:
					// Returning while any request is pending leaves phase at 1, so the check
					// repeats on the next call until both loads report done.
					for( int i = 0; i < (int)ResourceType.Num; ++i )
					{
						if( !requests_[ i ].isDone )
						{
							return;
						}
					}

					phase = 2;
					break;

				case 2:
					// The root uses the CenterScale anchor and the background the Center anchor.
					// texLoader is read from the background, so it stays null until this phase has
					// run.
					resultRoot_ = SysUIPanelManager.Instantiate2d( SysUIPanelId.Main, SysUIAnchorType.CenterScale, requests_[ (int)ResourceType.ResultRoot ].prefab ).GetComponent<SimUIResultRoot>();
					goResultBg_ = SysUIPanelManager.Instantiate2d( SysUIPanelId.Main, SysUIAnchorType.Center, requests_[ (int)ResourceType.ResultBg ].prefab );

					texLoader_ = goResultBg_.GetComponent<SimUITextureLoader>();

					Done(null);
					break;
			}
		}

		/// <summary>
		/// [MIT Callback] 解放時
		/// </summary>
		public override void cmdRelease()
		{
			release_();
			Done(null);
		}

		/// <summary>
		/// [MIT Callback] 破棄時
		/// </summary>
		protected override void OnDestroy()
		{
			// release_ also runs here so the objects are destroyed even without cmdRelease. After
			// cmdRelease, this second run finds the fields null and the lists already empty.
			release_();
			base.OnDestroy();
		}

		#endregion

		#region プライベートメソッド (Private methods)

		/// <summary>
		/// リソース解放
		/// </summary>
		protected void release_()
		{
			// Each field is nulled after Destroy so a later call skips it.
			if( resultRoot_ != null )
			{
				UnityEngine.Object.Destroy( resultRoot_.gameObject );
				resultRoot_ = null;
			}

			if( goResultBg_ != null )
			{
				UnityEngine.Object.Destroy( goResultBg_ );
				goResultBg_ = null;
			}

			bonusIcons.Clear();
			gearIcons_.Clear( );
			soulIcons_.Clear( );

			bonusEffect_.Clear( );
			gearEffect_.Clear( );
			soulEffect_.Clear( );
		}

		#endregion

		#endregion
	}
}
