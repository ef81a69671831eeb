/*
 * A singleton that creates one of each Sim UI controller in Start, marks itself ready, and exposes
 * each controller through a static accessor that yields null when no instance exists. Button-press
 * acceptance is passed on to the menu buttons, menu title and resources controllers, and
 * inputResult reads back from the same three in that order. ReleaseAll and singleton destruction
 * share one teardown that destroys every controller and clears the ready flag. Because Start runs
 * once per component, the accessors then stay null for that instance.
 */
using UnityEngine;

using DRAROTEC;

namespace Simulation
{
	/// <summary>
	/// Sim用UI制御群管理.
	/// </summary>
	public class SimUIManager : SysSingletonBase<SimUIManager>
	{
		// ティッカーID (SimCtrlTicker.Setup), from TickerDef.
		public static class Ticker { public const int WindowProfileDegree = TickerDef.OPTION_PROFILE_DEGREE; }

	//====================================================================================
	// Public methods.
	//====================================================================================

		public static SimCtrlResources		resources				{ get { return instance != null ? instance.resources_  : null; } }	//!< Accesser.
		/// <summary>
		/// These accessors also return null before Start has run or after release, so callers must
		/// check each result.
		/// </summary>
		public static SimCtrlTicker			ticker					{ get { return instance != null ? instance.ticker_     : null; } }	//!< Accesser.
		public static SimCtrlMenuButtons	menuButtons				{ get { return instance != null ? instance.menuButtons_: null; } }	//!< Accesser.
		public static SimCtrlMenuTitle		menuTitle				{ get { return instance != null ? instance.menuTitle_  : null; } }	//!< Accesser.
		public static SimCtrlBG				bg						{ get { return instance != null ? instance.bg_         : null; } }	//!< Accesser.
		public static SimQuestMapBG			questMap				{ get { return instance != null ? instance.questMap_  : null; } }	//!< Accesser.
		public static SimWindowManager		windowManager			{ get { return instance != null ? instance.windowManager_  : null; } } //!< Accesser.
		public static SimCtrlTutorialArrow	tutorialArrow			{ get { return instance != null ? instance.tutorialArrow_ : null; } }	//!< Accesser.
		public static SimCtrlTutorialArea	tutorialArea			{ get { return instance != null ? instance.tutorialArea_ : null; } }	//!< Accesser.

		public static SimWindowCompositionType	compositionType			//!< Accesser.
		{
			// Without an instance the getter reports FadeBG and the setter drops the value.
			get { return instance != null ? instance.compositionType_ : SimWindowCompositionType.FadeBG; }
			set { if ( instance != null ) { instance.compositionType_ = value; } }
		}

		/// <summary>
		/// Backed by a static field, so the last Begin/End setting holds with or without an
		/// instance.
		/// </summary>
		public static bool						enableBackButton		=> _enableBackButton;										//!< Accesser.

		public static void	BeginAcceptButtonPress()
		{
			if ( instance == null ) {
				return;
			}
			// Each controller is null-checked on its own because release may have cleared them
			// while the instance still lives.
			if ( menuButtons != null ) { menuButtons.BeginAcceptButtonPress(); }
			if ( menuTitle != null   ) { menuTitle  .BeginAcceptButtonPress(); }
			if ( resources != null   ) { resources  .BeginAcceptButtonPress(); }

			// Only reached when an instance exists; a call without one leaves the back-button
			// state unchanged.
			_enableBackButton = true;
		}
		public static void	EndAcceptButtonPress()
		{
			if ( instance == null ) {
				return;
			}
			if ( menuButtons != null ) { menuButtons.EndAcceptButtonPress(); }
			if ( menuTitle != null   ) { menuTitle  .EndAcceptButtonPress(); }
			if ( resources != null   ) { resources  .EndAcceptButtonPress(); }

			_enableBackButton = false;
		}

		/// <summary>
		/// UIの操作結果.
		/// </summary>
		public static SimWindowInputResult	inputResult
		{
			get {
				if ( instance == null ) {
					return null;
				}
				// The first non-null result wins, so a result from the menu buttons hides any from
				// the title or resources.
				if ( menuButtons != null && menuButtons.inputResult != null )	{ return menuButtons.inputResult; }
				if ( menuTitle   != null && menuTitle.inputResult != null )		{ return menuTitle.inputResult;   }
				if ( resources   != null && resources.inputResult != null )		{ return resources.inputResult;   }
				return null;
			}
		}

		/// <summary>
		/// 準備ができているか.
		/// </summary>
		public static bool	isReady			{ get { return instance && instance.isReady_; } }

		/// <summary>
		/// 全体の解放.
		/// </summary>
		public static void	ReleaseAll()
		{
			if ( instance == null ) {
				return;
			}
			// Leaves the singleton itself alive; only its controllers are destroyed.
			instance.release_();
		}

	//====================================================================================
	// Unity methods.
	//====================================================================================

		void Start()
		{
			ticker_			= new SimCtrlTicker();
			resources_		= new SimCtrlResources();
			menuButtons_	= new SimCtrlMenuButtons();
			menuTitle_		= new SimCtrlMenuTitle();
			bg_				= new SimCtrlBG();
			questMap_		= new SimQuestMapBG();
			windowManager_  = new SimWindowManager();
			tutorialArrow_	= new SimCtrlTutorialArrow();
			tutorialArea_	= new SimCtrlTutorialArea();

			// Set only after every controller exists, so isReady means all accessors are non-null
			// until release.
			isReady_		= true;
		}

		/// <summary>
		/// 解放処理.
		/// </summary>
		protected override void	OnSingletonDestroy()
		{
			release_();
		}

		private void release_()
		{
			// Each field is nulled after Destroy, so a second teardown (ReleaseAll, then singleton
			// destruction) skips it.
			if ( resources_ != null ) {
				resources_.Destroy();
				resources_ = null;
			}

			if ( ticker_ != null ) {
				ticker_.Destroy();
				ticker_ = null;
			}

			if ( menuButtons_ != null ) {
				menuButtons_.Destroy();
				menuButtons_ = null;
			}

			if ( menuTitle_ != null ) {
				menuTitle_.Destroy();
				menuTitle_ = null;
			}

			if ( bg_ != null ) {
				bg_.Destroy();
				bg_ = null;
			}

			if ( questMap_ != null ) {
				questMap_.Destroy();
				questMap_ = null;
			}

			if ( windowManager_ != null ) {
				windowManager_.Destroy();
				windowManager_ = null;
			}

			if ( tutorialArrow_ != null ) {
				tutorialArrow_.Destroy();
				tutorialArrow_ = null;
			}

			if ( tutorialArea_ != null ) {
				tutorialArea_.Destroy();
				tutorialArea_ = null;
			}

			// Cleared last; isReady then reads false even though the instance remains.
			isReady_ = false;
		}

		SimCtrlResources					resources_			= null;			//!< 制御実体.
		SimCtrlTicker						ticker_				= null;			//!< 制御実体.
		SimCtrlMenuButtons					menuButtons_		= null;			//!< 制御実体.
		SimCtrlMenuTitle					menuTitle_			= null;			//!< 制御実体.
		SimCtrlBG							bg_					= null;			//!< 制御実体.
		SimQuestMapBG						questMap_			= null;			//!< 制御実体.
		SimCtrlTutorialArrow				tutorialArrow_		= null;			//!< 制御実体.
		SimCtrlTutorialArea					tutorialArea_		= null;			//!< 制御実体.

		SimWindowManager					windowManager_		= null;			//!< のぼりウインド.

		bool								isReady_			= false;		//!< 準備ができているか.
		/// <summary>
		/// Static, unlike the other fields, so this flag is shared across instances.
		/// </summary>
		static bool							_enableBackButton	= false;		//!< バックボタンの有効無効.

		SimWindowCompositionType			compositionType_	= SimWindowCompositionType.FadeBG;	//!< 演出タイプ.
	}

}	// Simulation.
