/*
 * Runs the confirmation dialog for delivering the gear listed in
 * SimParamManager.deliveryParameter. It picks a normal or rare view from the gear's rarity, fills
 * in the gains and warning, then waits for OK or cancel. OK builds a gear-sell request from the
 * listed unique IDs; on a zero response code it fetches fresh equipment data, swaps delivered deck
 * equipment for default gear, adds the gold and medal gains, and stores the new equipment list.
 * cmdCreate and cmdInput are phase machines advanced by repeated calls, and the button callbacks
 * only set cmdRequest_ or inputResult_, which cmdInput then polls.
 */
using UnityEngine;
using DRAROTEC;

namespace Simulation {
/// <summary>
/// 送却ウィンドウ.
/// </summary>
public class SimDeliveryDialogWindow : SimWindowBase
{
	private SimDeliveryDialogView view_;

	private SimWindowInputResult inputResult_;
	private SysCommandRequest cmdRequest_;
	private SimSeqHttpRequestGetEquipData equipData_;
	private SimDeliveryDialogView.WindowType windowType_;

	public override SimViewBase OnInitialize ()
	{
		// The view is built with this type and uses it to choose which prefab to instantiate.
		windowType_ = GetWindowType();
		view_ = new SimDeliveryDialogView ( windowType_ );
		return view_;
	}

	public override void cmdCreate ()
	{
		switch ( phase ) {
			case 0:
				++phase;
				break;

			case 1:
				// 表示
				WaitCommand ( view_ , view_.cmdCreate );
				++phase;
				break;

			case 2:
				view_.deliveryWindow.gainGoldLabel.text = SimParamManager.deliveryParameter.gainGold.ToString();
				view_.deliveryWindow.gainHunterMedalLabel.text = SimParamManager.deliveryParameter.gainMedal.ToString();

				//レアリティ4以上の武器があった場合は警告文を表示
				view_.deliveryWindow.warningLabel.gameObject.SetActive( IsDeliveryRarityWarning() );

				//大量送却時に一番レアリティが高い武器のアイコンを表示
				if(windowType_ == SimDeliveryDialogView.WindowType.Rare){
					view_.deliveryWindow.SetDeliveryGearIcon(SimParamManager.deliveryParameter.deliveryGear);
				}

				Done ( null );
				break;
		}
	}

	public override void cmdInput ()
	{
		switch ( phase ) {
			case 0:
				phase = 0;
				inputResult_ = null;
				cmdRequest_ = null;

				// Callbacks are attached before button presses are accepted, and they are removed
				// both on the Done path of case 1 and in case 100.
				addCallback_();

				SimUIManager.BeginAcceptButtonPress();
				++phase;
				break;

			case 1:
				// リクエスト発行待ち.
				if ( cmdRequest_ != null ) goto case 100;

				// ボタン選択待ち.
				if ( inputResult_ == null ) {
					// A result can come from OnPressCansel, which sets inputResult_ directly, or
					// from SimUIManager.inputResult. With neither, the method returns and polls
					// again on the next call.
					inputResult_ = SimUIManager.inputResult;
					if ( inputResult_ == null ) return;
				}

				removeCallback_();

				SimUIManager.EndAcceptButtonPress();

				Done ( inputResult_ );
				break;

			case 100:
				// Set explicitly because this case is also reached by goto from case 1, where
				// phase is still 1.
				phase = 100;

				removeCallback_();

				// 入力ブロック解除.
				SimUIManager.EndAcceptButtonPress();
			
				// リクエストは通信待ち
				WaitRequest ( cmdRequest_ );
				
				++phase;
				break;

			case 101:
				// The request result is read before the code check, so a failed sell can still end
				// the dialog with the result the request carried.
				inputResult_ = cmdRequest_.result as SimWindowInputResult;
				if ( SimHttpUtil.GetResCode ( cmdRequest_ ) == 0 )
				{
					// A zero response code counts as success; the equipment list is then fetched
					// again so the local list can be replaced with the fetched one.
					equipData_ = new SimSeqHttpRequestGetEquipData ( );
				}
				// 所持ギア送却失敗から最初のメニュー画面に戻る
				else
				{
					// With no result here, phase stays at 101 and this check repeats on the next
					// call.
					if ( inputResult_ != null )
					{
						Done(inputResult_);
						return;
					}
					break;
				}
				
				++phase;
				goto case 102;
			
			case 102:
				phase = 102;
				if ( equipData_ != null )
				{
					// Breaking keeps phase at 102, so the fetch is polled again on the next call.
					if ( equipData_.request.isDone == false ) break;

					//デッキの装備を調べて足りないものがあったらデフォルト装備を代わりに付ける
					GoldUpdate();
					// Runs after GoldUpdate has added the gains and changed the decks, so the UI
					// reflects the new values.
					SimUserParamUtil.ApplyToUI();

					// Each gear in the old list whose uniqueId is absent from the fetched list is
					// logged as a GEAR_SELL event with its id. For example, old IDs 5, 7 and 9
					// against fetched 5 and 9 log only the gear with uniqueId 7.
					foreach( var gear in SimParamManager.jsonEquipDatas.gear ){

						bool isFind = true;
						foreach(var otherGear in equipData_.jsonResult.gear){

							if(gear.uniqueId == otherGear.uniqueId){
								isFind = false;
							}
						}
						if(isFind){
							GAUtil.LogEvent( GAUtil.EventType.GEAR_SELL, string.Empty, string.Empty, gear.id );
						}
					}

					SimParamManager.jsonEquipDatas = equipData_.jsonResult;

					// Keeps the home data's gear count equal to the length of the newly stored
					// list.
					SimParamManager.jsonHome.userParam.gear = SimParamManager.jsonEquipDatas.gear.Length;

					// Cleared so that a later pass through case 102 does not process the same
					// fetch again.
					equipData_ = null;
				}
				if ( inputResult_ != null )
				{
					Done ( inputResult_ );
					return;
				}
				break;
		}
	}

	public override void cmdRelease ()
	{
		SysUIPanelManager.PopRaycastPriority ( SysUILayerId.Dialog );
		Done ( null );
	}

	void addCallback_ ()
	{
		view_.deliveryWindow.OkButton	.onPressOn += OnPressOk;
		view_.deliveryWindow.NoButton	.onPressOn += OnPressCansel;
	}

	void removeCallback_ ()
	{
		view_.deliveryWindow.OkButton	.onPressOn -= OnPressOk;
		view_.deliveryWindow.NoButton	.onPressOn -= OnPressCansel;
	}

	/// <summary>
	/// OKボタン処理.
	/// </summary>
	/// <param name="buttonNo">Button no.</param>
	void OnPressOk ( int buttonNo )
	{
		// Only builds the request; cmdInput sees cmdRequest_ on its next call and continues from
		// case 100.
		requestSell();
	}

	/// <summary>
	/// キャンセルボタン処理.
	/// </summary>
	/// <param name="buttonNo">Button no.</param>
	void OnPressCansel ( int buttonNo )
	{
		// Case 1 of cmdInput passes this Close result to Done.
		inputResult_ = new SimWindowInputResult { changeType = SimWindowChangeType.Close };
	}

	bool IsDeliveryRarityWarning()
	{
		// A null slot ends the list, so gear after the first empty slot is never checked. Any gear
		// with rarity 4 or higher turns the warning on.
		foreach ( var deleiveryGear in SimParamManager.deliveryParameter.deliveryGear ) {
			if ( deleiveryGear == null )
				break;

			var baseData = SimBaseDataUtil.GetBaseData ( deleiveryGear );
			if (baseData.rarity >= 4 ) {
				return true;
			}
		}
		return false;
	}

	private void requestSell()
	{
		SimSeqHttpRequestGearSell seqGearSell = null;
		string target = string.Empty ;

		// Builds a comma-terminated ID list: uniqueIds 12 and 34 give "12,34,".
		foreach ( var deleiveryGear in SimParamManager.deliveryParameter.deliveryGear ) {
			if ( deleiveryGear == null )
				break;

			target += deleiveryGear.uniqueId.ToString() + "," ;
		}

		// With no gear listed, no request is made and cmdRequest_ stays null, so cmdInput keeps
		// waiting for a button.
		if ( target != string.Empty ) {
			seqGearSell = new SimSeqHttpRequestGearSell ( );
			seqGearSell.target = target;
			cmdRequest_ = seqGearSell.request;
		}
	}

	/// <summary>
	/// Order matters: the medal gain is saved and DeckParamUpdate runs while deliveryParameter
	/// still lists the delivered gear, and that parameter is replaced only at the end.
	/// </summary>
	private void GoldUpdate()
	{
		// 詳細画面に表示する送却金額を保持
		int detailDeliveryGold = SimParamManager.deliveryParameter.gainMedal;

		// デッキパラメータの更新
		DeckParamUpdate ();

		// 報酬取得
		SimParamManager.jsonHome.userParam.gold += SimParamManager.deliveryParameter.gainGold;
		SimParamManager.jsonHome.userParam.coin += SimParamManager.deliveryParameter.gainMedal;

		// Makes case 102 of cmdInput finish with Done once the equipment list is stored.
		inputResult_ = new SimWindowInputResult { changeType = SimWindowChangeType.Close };

		// 送却情報を送却完了に更新
		SimParamManager.deliveryParameter = new SimDeliveryParameter () {

			deliveryGear = new SimJsonGearData[10],
			gainMedal = detailDeliveryGold,
			isDelivery = true,
		};
	}

	private void DeckParamUpdate()
	{

		// Each delivered gear, up to the first null slot, is taken off every deck slot it fills;
		// the player's hunter is then synced to the current deck.
		foreach ( var deleiveryGear in SimParamManager.deliveryParameter.deliveryGear ) {
			if ( deleiveryGear == null )
				break;

			checkEquipHunter ( deleiveryGear );
		}

		changePlayerHunter ();
	}

	private void changePlayerHunter()
	{
		int deckNo = SimParamManager.jsonHome.userParam.deckNo;

		// deckNo is 1-based, so deckNo 1 reads jsonDeckDatas[0]. The player's hunter becomes the
		// first hunter of that deck, so equipment swapped there is carried into the player data.
		if ( SimParamManager.jsonDeckDatas[deckNo - 1].hunterData [ 0 ] != SimParamManager.jsonPlayerData.hunter ) {
			SimParamManager.jsonPlayerData.hunter = SimParamManager.jsonDeckDatas[deckNo - 1].hunterData [ 0 ];
		}
	}

	private void checkEquipHunter ( SimJsonGearData gearData )
	{
		for ( int deckNum = 0; deckNum < SimParamManager.jsonDeckDatas.Length; deckNum++ ) {
			for ( int hunterNum = 0; hunterNum < SimParamManager.jsonDeckDatas[deckNum].hunterData.Length; hunterNum++ ) {

				// A match in any of the four slots swaps that slot and ends the scan of this deck,
				// moving on to the next deck.
				if ( SimParamManager.jsonDeckDatas[deckNum].hunterData[hunterNum].weapon.uniqueId == gearData.uniqueId ) {
					initEquip ( SimParamManager.jsonDeckDatas[deckNum].hunterData[hunterNum] , SimParamManager.jsonDeckDatas[deckNum].hunterData[hunterNum].weapon , hunterNum );
					break;
				}
				if ( SimParamManager.jsonDeckDatas[deckNum].hunterData[hunterNum].helmet.uniqueId == gearData.uniqueId ) {
					initEquip ( SimParamManager.jsonDeckDatas[deckNum].hunterData[hunterNum] , SimParamManager.jsonDeckDatas[deckNum].hunterData[hunterNum].helmet , hunterNum );
					break;
				}
				if ( SimParamManager.jsonDeckDatas[deckNum].hunterData[hunterNum].armor.uniqueId == gearData.uniqueId ) {
					initEquip ( SimParamManager.jsonDeckDatas[deckNum].hunterData[hunterNum] , SimParamManager.jsonDeckDatas[deckNum].hunterData[hunterNum].armor , hunterNum );
					break;
				}
				if ( SimParamManager.jsonDeckDatas[deckNum].hunterData[hunterNum].gauntlet.uniqueId == gearData.uniqueId ) {
					initEquip ( SimParamManager.jsonDeckDatas[deckNum].hunterData[hunterNum] , SimParamManager.jsonDeckDatas[deckNum].hunterData[hunterNum].gauntlet , hunterNum );
					break;
				}
			}
		}
	}

	private void initEquip ( SimJsonHunterData hunterData , SimJsonGearData gearData , int positionId )
	{
		var baseData = SimBaseDataUtil.GetBaseData ( gearData );
		if ( baseData == null ) return;

		//武器装備
		if ( baseData.type >= (int)SimDefine.GearType.SWORD_AND_SHIELD ) {

			// Every type from SWORD_AND_SHIELD upward counts as a weapon. The default weapon ID
			// depends on position: 1 gives 1130000000, 2 gives 1140000000, and any other value
			// keeps 1110000000.
			int weaponId = 1110000000;

			if ( positionId == 1 )
				weaponId = 1130000000;
			else if ( positionId == 2 )
				weaponId = 1140000000;

			hunterData.weapon = null;
			// A new object is assigned instead of editing the old one, so the delivered gear
			// object itself is left unchanged.
			hunterData.weapon = new SimJsonGearData ( );
			hunterData.weapon.id = weaponId;
			hunterData.weapon.uniqueId = 0;
		}
		//兜を装備
		else if ( baseData.type == (int) SimDefine.GearType.HEAD ) {
			hunterData.helmet = null;
			hunterData.helmet = new SimJsonGearData ( );
			hunterData.helmet.id = 1010000000;
			hunterData.helmet.uniqueId = 0;
		}
		else if ( baseData.type == (int) SimDefine.GearType.BODY ) {
			hunterData.armor = null;
			hunterData.armor = new SimJsonGearData ( );
			hunterData.armor.id = 1020000000;
			hunterData.armor.uniqueId = 0;
		}
		else if ( baseData.type == (int) SimDefine.GearType.ARM ) {
			hunterData.gauntlet = null;
			hunterData.gauntlet = new SimJsonGearData ( );
			hunterData.gauntlet.id = 1030000000;
			hunterData.gauntlet.uniqueId = 0;
		}
	}

	SimDeliveryDialogView.WindowType GetWindowType()
	{
		SimDeliveryDialogView.WindowType ret = SimDeliveryDialogView.WindowType.Normal;
		// Any listed gear with rarity 4 or higher makes the window Rare; for example, rarities 2
		// and 5 give Rare. A null list or an empty first slot gives Normal.
		if ( SimParamManager.deliveryParameter.deliveryGear != null ) {
			foreach ( var deliveryGear in SimParamManager.deliveryParameter.deliveryGear ) {

				if ( deliveryGear == null )
					break;

				var baseData = SimBaseDataUtil.GetBaseData ( deliveryGear );
				if ( baseData.rarity >= 4 ) {
					ret = SimDeliveryDialogView.WindowType.Rare;
				}
			}
		}
		return ret;
	}
}

}
