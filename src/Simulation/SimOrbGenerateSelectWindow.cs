/*
 * Shows the orb generation list, sorted and filtered by a remembered sort rule and gear tab, and
 * opens SimOrbGenerateWindow for the chosen recipe. Equipment data is fetched only when none is
 * cached, and cmdCreate waits for it before building and sorting the view. cmdInput loops back
 * through phase 0 to re-register callbacks after sort dialogs and relists. cmdRelease clears the
 * new marker on every recipe and sends one request when any was set.
 */
using DRAROTEC;

namespace Simulation {
	/// <summary>
	/// 装飾玉生成選択画面.
	/// </summary>
	public class SimOrbGenerateSelectWindow
		: SimWindowBase
	{
		/// <summary>
		/// ビュー.
		/// </summary>
		private SimOrbSelectView view_ 			  = null;

		/// <summary>
		/// 入力結果.
		/// </summary>
		private SimWindowInputResult inputResult_ = null;

		/// <summary>
		/// ソートルールを存続させる.
		/// </summary>
		private SimSortRule sortRule_			  = SimSortRule.Rarity;

		/// <summary>
		/// 通信.
		/// </summary>
		private SimSeqHttpRequestGetEquipData equipData_ = null;

		/// <summary>
		/// ソートダイアログ.
		/// </summary>
		private SimSeqSortDialog sortDialog_	  = null;

		/// <summary>
		/// 選択されているリストのタブ.
		/// </summary>
		private int selectedTab_				  = 0;

		/// <summary>
		/// Orb level used for every generation and profile lookup in this window.
		/// </summary>
		private int ORB_LEVEL_ONE = 1;

		/// <summary>
		/// インスタンス生成.
		/// </summary>
		/// <param name="type">選択タブ.</param>
		public SimOrbGenerateSelectWindow(int type)
		{
			selectedTab_ = type;
		} 

		/// <summary>
		/// ビューを初期化.
		/// </summary>
		/// <returns>ビュー.</returns>
		public override SimViewBase OnInitialize()
		{
			// ソートのルールを読み出す
			SimSortMemorize.Load(SimSortOccasion.OrbGenerateSelect, ref sortRule_);

			// Reuses cached equipment data; otherwise cmdCreate phase 0 waits for this request and
			// stores its result.
			if (SimParamManager.jsonEquipDatas == null)
			{
				equipData_ = new SimSeqHttpRequestGetEquipData();
			}
			// Resets the shared delivery parameters and the creation flag that cmdInput checks in
			// phase 0.
			SimParamManager.deliveryParameter = new SimDeliveryParameter();
			SimParamManager.isOrbCreate = false;
			menuTitle = SysTextData.GetText("equip_orb_generation");
			view_ = new SimOrbSelectView((int)OrbViewType.Generate, 0);

			return view_;
		} // OnInitialize().

		public override void cmdCreate()
		{
			switch(phase)
			{
			case 0:
				if (equipData_ != null)
				{
					if ( !equipData_.request.isDone )
					{
						break;
					}
					SimParamManager.jsonEquipDatas = equipData_.jsonResult;
					equipData_ = null;
				}

				phase = phase + 1;
				break;

			case 1:
				WaitCommand(view_ , view_.cmdCreate);
				phase = phase + 1;
				break;

			case 2:

				// ソート掛けて表示
				view_.Sort(sortRule_, selectedTab_,	true);
				Done();
				break;
			}
		}

		/// <summary>
		/// ビューを表示.
		/// </summary>
		public override void cmdShow()
		{ // cmdShow().
			SimWindowChangeType changeType =
				(SimWindowChangeType) args[0];
			// On return the list is rebuilt from index 0 and sorted again with the kept rule and
			// tab.
			if (changeType == SimWindowChangeType.Back)
			{ // if.
				// ソート掛けて表示
				view_.ListReSetUp(0);
				view_.Sort(sortRule_, selectedTab_, true);
			} // if.
			SimUIManager.ticker.Setup(TickerDef.EQUIP_GENERATE_ORB);

			SelfCommand(base.cmdShow, args[0]);
			Done();
		} // cmdShow().

		public override void cmdInput()
		{
			switch(phase)
			{
			case 0:
				phase = 0;
				inputResult_ = null;
				sortDialog_  = null;
				equipData_ = null;
				// Puts the scroll panel one level above the view's panel; the long-press handlers
				// drop it to -100 when they open a profile dialog, and this restores it.
				view_.iconGallery.simScrollView.scrollView.panel.depth = SysUIPanelManager.GetPanel(view_.panelId).panel.depth + 1;
				// A set isOrbCreate relists and sorts through case 100, which returns here with
				// the flag already cleared.
				if (SimParamManager.isOrbCreate)
				{// if.
					SimParamManager.isOrbCreate = false;
					goto case 100;
				}
				// The tutorial dialog opens before any callbacks are registered and ends input at
				// once.
				if (SimTutorialUtil.IsOptionTutorial(TutorialDef.OPTION_ORB_CREATE))
				{ // if().
					inputResult_ = new SimWindowInputResult();
					inputResult_.changeType = SimWindowChangeType.Open;
					inputResult_.nextWindow =
						new SimTutorialDialogWindow(TutorialDef.OPTION_ORB_CREATE);
					Done(inputResult_);
					return;
				} // if().
				addCallback_();
				SimUIManager.BeginAcceptButtonPress();
				phase = phase + 1;
				break;
			case 1:
				// ソートダイアログ.
				if(sortDialog_ != null)
				{
					// An open sort dialog is waited on through case 200.
					goto case 200;
				}
		
				// 入力情報を取得する.
				if (inputResult_ == null) {
					inputResult_ = SimUIManager.inputResult;
					if (inputResult_ == null) {
						break;
					}
				}
				removeCallback_();
				SimUIManager.EndAcceptButtonPress();
				Done(inputResult_);
				break;
			case 100:
				phase = 100;
				view_.ListReSetUp(0);
				view_.Sort(sortRule_, selectedTab_,	true);
				goto case 0;
			case 200:	//ソートの処理終了後此処に来る
				phase = 200;
				removeCallback_();
				SimUIManager.EndAcceptButtonPress();
				WaitSequence(sortDialog_);
				phase = phase + 1;
				break;

			case 201:
				// When the sort dialog ends with a window change, that result is passed straight
				// on. Otherwise its handler is unhooked and input restarts at phase 0.
				inputResult_ = lastRequest.result as SimWindowInputResult;
				//ソート後に画面遷移
				if (inputResult_ != null) {
					Done(inputResult_);
					return;
				}
				sortDialog_.onSortChange -= OnSortChange;
				sortDialog_ = null;

				goto case 0;
			}
 
		}

		/// <summary>
		/// コマンド.リソース解放する.   
		/// </summary>
		public override void cmdRelease()
		{
			SimSeqHttpRequestOrbRecipeIsNewOff request = null;

			bool flag = false;
			foreach( SimJsonOrbRecipeData recipe in SimParamManager.jsonEquipDatas.orbRecipe )
			{ // foreach.
				if(recipe.isNew == true)
				{ // if.
					flag = true;
					recipe.isNew = false;
				} // if.
			} // foreach.
			
			if(flag == true)
			{ // if.
				request = new SimSeqHttpRequestOrbRecipeIsNewOff();
			} // if.
			
			if(request != null)
			{ // if.
				WaitSequence(request);
			} // if.
			
			Done();
		} // cmdRelease().

		// delegate method.
		/// <summary>
		/// コールバックを追加する.
		/// </summary>
		private void addCallback_()
		{
			view_.buttonSort.button.onPressOn += this.OnPressSortButton;

			foreach(SimUIEquipTabIcon icon in view_.tabGear.tabButton)
			{ // foreach.
				icon.button.onPressOn += this.OnPressTab;
			}

			foreach (SimUICommonIcon icon in view_.iconGallery.icons)
			{
				// Enabled, visible icons take a click and a recipe long press; all others take
				// only the owned-orb long press. removeCallback_ uses the same test to unhook
				// them.
				if(icon.button.isDim == false && icon.button.isDisplay == true)
				{ // if.
					icon.button.onClick += OnClickCell;
					icon.button.onLongTap += OnLongPressIconRecipe;
				}
				else
				{ // if.
					icon.button.onLongTap += OnLongPressIconEquip;
				} // if.
			}
		}

		/// <summary>
		/// コールバックを削除する.
		/// </summary>
		private void removeCallback_()
		{
			view_.buttonSort.button.onPressOn -= this.OnPressSortButton;
			foreach(SimUIEquipTabIcon icon in view_.tabGear.tabButton)
			{ // foreach.
				icon.button.onPressOn -= OnPressTab;
			}
			foreach (SimUICommonIcon icon in view_.iconGallery.icons)
			{
				if(icon.button.isDim == false && icon.button.isDisplay == true)
				{ // if.
					icon.button.onClick -= OnClickCell;
					icon.button.onLongTap -= OnLongPressIconRecipe;
				}
				else
				{ // if.
					icon.button.onLongTap -= OnLongPressIconEquip;
				} // if.
			}
		}

		/// <summary>
		/// ソートボタンを押した時の処理.
		/// </summary>
		/// <param name="buttonNo">Button no.</param>
		private void OnPressSortButton(int buttonNo)
		{
			// cmdInput phase 1 picks up the dialog on its next call.
			sortDialog_ = new SimSeqSortDialog(sortRule_, SimSortAttribute.All, SimSortDialogType.OrbGenerator);
			sortDialog_.onSortChange += OnSortChange;
		}

		/// <summary>
		/// ソートルールが変更されたら 絞り込みをかける
		/// </summary>
		/// <param name="sortRule">Sort rule.</param>
		/// <param name="sortAttributes">Sort attributes.</param>
		private void OnSortChange( SimSortRule sortRule, SimSortAttribute sortAttributes )
		{
			// Sorts and saves the rule only when it actually changed.
			if (sortRule_ != sortRule)
			{ // if.
				sortRule_ = sortRule;
			
				// ソート掛けて表示
				view_.Sort(sortRule_, selectedTab_, true);
				// ソートルールの保存.
				SimSortMemorize.Save(
					SimSortOccasion.OrbGenerateSelect,
					sortRule_,
					SimSortAttribute.All, 0
					);
			} // if.
		} // OnSortChange().

		/// <summary>
		/// タブボタン生成時の処理.
		/// </summary>
		/// <param name="buttonNo">Button no.</param>
		private void OnPressTab(int buttonNo)
		{
			// Buttons 0 to 4 map to tabs; 5 or any other number changes nothing and skips the
			// sort.
			switch (buttonNo)
			{
			case 0:
				selectedTab_ = (int)SimEquipGearSelectTab.All;
				break;

			case 1:
				selectedTab_ = (int)SimEquipGearSelectTab.Weapon;
				break;

			case 2:
				selectedTab_ = (int)SimEquipGearSelectTab.Head;
				break;

			case 3:
				selectedTab_ = (int)SimEquipGearSelectTab.Body;
				break;

			case 4:
				selectedTab_ = (int)SimEquipGearSelectTab.Arm;
				break;

			case 5:
				return;
			default:
				return;
			}

			// GetNoneSortCheckTab may return a different rule for the new tab; whatever it returns
			// is kept, used for the sort and saved.
			SimSortRule sortRule = SimIconUtil.GetNoneSortCheckTab(sortRule_, selectedTab_);
			if (sortRule != sortRule_)
			{ // if.
				sortRule_ = sortRule;
			} // if.

			// ソート掛けて表示
			view_.Sort(sortRule_, selectedTab_, true);
			// ソートルールの保存.
			SimSortMemorize.Save(
				SimSortOccasion.OrbGenerateSelect,
				sortRule_,
				SimSortAttribute.All, 0
				);
		}

		/// <summary>
		/// 武器アイコンが押された時の処理です.
		/// </summary>
		/// <param name="buttonNo">Button no.</param>
		private void OnClickCell(int buttonNo)
		{
			// buttonNo is used directly as an index into the recipe list.
			inputResult_ = new SimWindowInputResult();
			inputResult_.changeType = SimWindowChangeType.Next;
			inputResult_.nextWindow =
				new SimOrbGenerateWindow(SimParamManager.jsonEquipDatas.orbRecipe[buttonNo], ORB_LEVEL_ONE); // 装飾玉Lvは1で固定.
		}

		/// <summary>
		/// 装備一覧で玉のレシピ状態のアイコンを長押しした時の処理です.
		/// </summary>
		/// <param name="index">Index.</param>
		private void OnLongPressIconRecipe(int index)
		{ // OnLongPressIconRecipe().
			// Looks for an owned level-1 orb with the recipe's id; when several match, the last
			// one in list order wins. When none matches, the profile is opened from the id and
			// level alone.
			SimJsonOrbData orbData = null;
			foreach(SimJsonOrbData data in SimParamManager.jsonEquipDatas.orb)
			{ // foreach.
				if(SimParamManager.jsonEquipDatas.orbRecipe[index].id == data.id && ORB_LEVEL_ONE == data.level)
				{ // if.
					orbData = data;
				} // if.
			} // foreach.
			if(orbData == null)
			{ // if.
				inputResult_ = new SimWindowInputResult();
				inputResult_.changeType = SimWindowChangeType.Open;
				inputResult_.nextWindow =
					new SimOrbProfileDialogWindow( SimParamManager.jsonEquipDatas.orbRecipe[index].id, ORB_LEVEL_ONE );
			}
			else
			{ //if.
				inputResult_ = new SimWindowInputResult();
				inputResult_.changeType = SimWindowChangeType.Open;
				inputResult_.nextWindow =
					new SimOrbProfileDialogWindow( orbData );
			} // if.
			// Pushes the scroll panel to depth -100 when the dialog is opened; cmdInput phase 0
			// sets it back.
			view_.iconGallery.simScrollView.scrollView.panel.depth = -100;
		} // OnLongPressIconRecipe().

		/// <summary>
		/// 装備一覧で玉の合成状態のアイコンを長押しした時の処理です.
		/// </summary>
		/// <param name="index">Index.</param>
		private void OnLongPressIconEquip(int index)
		{ // OnLongPressIconEquip().
			inputResult_ = new SimWindowInputResult();
			inputResult_.changeType = SimWindowChangeType.Open;
			inputResult_.nextWindow =
				new SimOrbProfileDialogWindow( SimParamManager.jsonEquipDatas.orb[index] );
			view_.iconGallery.simScrollView.scrollView.panel.depth = -100;
		} // OnLongPressIconEquip().
	}
}
