/*
 * Builds a dedicated UI panel holding a talk balloon, a puppet nested inside the balloon, a
 * background and a tutorial dialog, and tears all of it down again. cmdCreate runs as a phased
 * command: phase 0 creates the panel and starts loading the five prefabs, and phase 1 polls until
 * every load has finished, then instantiates the parts and calls Initialize to hide them. The part
 * accessors return null until cmdCreate completes and again after release_, which both cmdRelease
 * and OnDestroy call.
 */
using System.Runtime.InteropServices;
using UnityEngine;
using DRAROTEC;

namespace Simulation
{
	/// <summary>
	/// 会話パネルを獲得/解放する
	/// </summary>
	public class SimCtrlTalk : SysCommandExecuter
	{
		private UIPanel				panel_;
		/// <summary>
		/// None means no panel exists yet, and release_ tests for it before destroying anything.
		/// </summary>
		private SysUIPanelId		panelId_ = SysUIPanelId.None;
		private SysResourceRequest[] requests_;

		private SimUITalkBalloon	balloon_;
		private SimUITalkPuppet		puppet_;
		private SimUITalkBG			bg_;
		private SimUITutorialDialog	dialog_;
		/// <summary>
		/// The constructors set the anchor and offset before the parts exist; cmdCreate uses only
		/// the anchor when it places the balloon.
		/// </summary>
		private SysUIAnchorType		anchorType_;
		private Vector3				position_;
		private int					eventTransition_;

		/// <summary>
		/// The list is indexed by ResourceType, so the order of these paths must match the enum
		/// order, and cmdCreate loads one entry for each enum value below Num.
		/// </summary>
		private string[] ResourceNames = new string[] {
			"Assets/Common Assets/Interfaces/Prefabs/Talk/SimTalkBalloonLarge.prefab",
			"Assets/Common Assets/Interfaces/Prefabs/Talk/SimTalkPuppet.prefab",
			"Assets/Common Assets/Interfaces/Prefabs/Talk/SimTalkBG.prefab",
			"Assets/Common Assets/Interfaces/Prefabs/Talk/SimTutorialTexture.prefab",
			"Assets/DLC/PotatoNavi/potato_navi.prefab",
		};

		enum ResourceType
		{
			BalloonLarge,
			TalkPuppet,
			TalkBG,
			Dialog,
			Potato,
			/// <summary>
			/// Num counts the real entries (five) and sizes requests_, so it must stay last.
			/// </summary>
			Num,
		}
		
		/// <summary>
		/// When anchor is omitted it becomes Bottom, and position_ keeps its default of
		/// Vector3.zero.
		/// </summary>
		public SimCtrlTalk([Optional] [DefaultParameterValue(SysUIAnchorType.Bottom)] SysUIAnchorType anchor)
		{
			anchorType_ = anchor;
		}

		public SimCtrlTalk(SysUIAnchorType anchor, Vector3 position)
		{
			anchorType_ = anchor;
			position_ = position;
		}

		public SimUITalkBalloon	balloon			{ get { return balloon_; } }
		public SimUITalkPuppet	puppet			{ get { return puppet_; } }
		/// <summary>
		/// This reads through balloon, so it needs the balloon to exist.
		/// </summary>
		public Transform		transform		{ get { return balloon.transform; } }
		public SimUITalkBG		bg				{ get { return bg_; } }
		public SimUITutorialDialog	dialog		{ get { return dialog_; } }
		public int				eventTransition	{ get { return eventTransition_; } set { eventTransition_ = value; } }

		/// <summary>
		/// Resets every part to a hidden, empty state and hands the Potato prefab to the puppet, so
		/// requests_ must still hold loaded assets when this runs.
		/// </summary>
		public void Initialize()
		{
			puppet.isDisplay = false;
			puppet_.Setup(requests_[(int)ResourceType.Potato].prefab);
			balloon.balloonType = SimTalkBalloonType.None;
			balloon.isCursorDisplay = false;
			balloon.message = string.Empty;
			balloon.buttonSkip.isDisplay = false;
			dialog_.gameObject.SetActive(false);
			bg.isEnable = false;
		}

		/// <summary>
		/// The anchor and offset are stored first, and the early return skips re-parenting when no
		/// parts exist, so the stored anchor is still used by a later cmdCreate.
		/// </summary>
		public void SetBalloonPosition(SysUIAnchorType anchor, Vector3 position)
		{
			anchorType_ = anchor;
			position_ = position;

			if(puppet_ == null) return;
			// Moves the balloon under the requested anchor of this panel, then sets its offset
			// relative to that anchor.
			SysUIPanelManager.GetPanel(panelId_).AddToAnchor(anchorType_, balloon.gameObject);
			balloon.transform.localPosition = position_;
		}

		public void cmdCreate()
		{
			switch(phase)
			{
			case 0:
				panelId_ = SysUIPanelManager.CreatePanel(true, this.GetType().Name);
				panel_ = SysUIPanelManager.GetPanel(panelId_).panel;
				panel_.depth = 800; // ここはフェードパネルより上で最前面であって欲しいので 
				panel_.gameObject.SetLayerRecursively(30, false);
				requests_ = new SysResourceRequest[(int)ResourceType.Num];

				// Every load starts in the same call, so all five run in parallel.
				for(int ii = 0; ii < (int)ResourceType.Num; ++ii) {
					requests_[ii] = SysResourceLoader.Load(ResourceNames[ii], SysResourceLoadType.Async);
				}
				++phase;
				break;
				
			case 1:
				// Returns and waits for the next call while any request is still pending, so
				// nothing is instantiated until all five are done.
				for(int ii = 0; ii < (int)ResourceType.Num; ++ii) {
					if(requests_[ii].isDone == false) return;
				}
				// ロードが完了しているので、プレハブのインスタンスから取得する
				balloon_ = SysUIPanelManager.Instantiate2d(panelId_, anchorType_, requests_[(int)ResourceType.BalloonLarge].prefab).GetComponent<SimUITalkBalloon>();
				// The puppet is created as a child of the balloon's puppet slot, so it follows the
				// balloon.
				puppet_ = SysGameObjectExtension.InstantiateAsChild(requests_[(int)ResourceType.TalkPuppet].prefab, balloon_.trsPuppet).GetComponent<SimUITalkPuppet>();
				bg_ = SysUIPanelManager.Instantiate2d(panelId_, SysUIAnchorType.Center, requests_[(int)ResourceType.TalkBG].prefab).GetComponent<SimUITalkBG>();
				dialog_ = SysUIPanelManager.Instantiate2d(panelId_, SysUIAnchorType.CenterScale, requests_[(int)ResourceType.Dialog].prefab).GetComponent<SimUITutorialDialog>();
				// Initialize runs before Done, so callers only ever see the parts hidden and
				// empty.
				Initialize();
				Done();
				break;
			}
		}

		public void cmdRelease()
		{
			release_();
			Done();
		}

		protected override void OnDestroy()
		{
			release_();
			base.OnDestroy();
		}

		/// <summary>
		/// Each part is nulled after it is destroyed, and the requests after they are unloaded, so
		/// both cmdRelease and OnDestroy can call this safely.
		/// </summary>
		protected void release_()
		{
			if(puppet_ != null) {
				UnityEngine.Object.Destroy(puppet_.gameObject);
				puppet_ = null;
			}

			if(balloon_ != null) {
				UnityEngine.Object.Destroy(balloon_.gameObject);
				balloon_ = null;
			}

			if(bg_ != null) {
				UnityEngine.Object.Destroy(bg_.gameObject);
				bg_ = null;
			}

			if(dialog_ != null) {
				UnityEngine.Object.Destroy(dialog_.gameObject);
				dialog_ = null;
			}

			if(panelId_ != SysUIPanelId.None) {
				SysUIPanelManager.DestroyPanel(panelId_);
				panelId_ = SysUIPanelId.None;
				panel_ = null;
			}

			// Each entry was filled in cmdCreate phase 0, so a non-null array holds no null
			// requests.
			if(requests_ != null) {
				foreach(var request in requests_) {
					request.UnloadAsset();
				}
				requests_ = null;
			}
		}
	}
}
