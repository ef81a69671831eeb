/*
 * Fills the difficulty selection panel for a gacha or event quest group. Each Setup overload works
 * out a title, monster id and reward style, then setupCore_ fills one Difficulty slot per quest in
 * order, collects the slots' buttons into buttons, and hides the slots beyond the quest count.
 * setupCore_ also sets the limitation from quests that carry a message, instantiates one monster
 * gear icon, and shows clear progress with a rainbow or silver reward title. releaseData_ destroys
 * that icon.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DRAROTEC;
using UnityEngine;

namespace Simulation
{
/// <summary>クエスト選択用詳細操作クラス</summary>
public class SimUIQuestDifficulty : MonoBehaviour
{
	// ----------------------------
	// インスペクタ設定
	// ----------------------------
	/// <summary>それぞれの難易度に関して保持するクラス</summary>
	[Serializable]
	private class Difficulty
	{
		/// <summary>スタミナ消費ラベル</summary>
		public UILabel _labelStamina;
		/// <summary>出現メッセージ</summary>
		public UILabel _labelEvent;
		/// <summary>出現時間</summary>
		public UILabel _labelEventTime;
		/// <summary>決定ボタン</summary>
		public SimUIButton _button;
		/// <summary>クリアベース</summary>
		public GameObject _goClearBase;
		/// <summary>クリアチェック</summary>
		public GameObject _goClearCheck;
		/// <summary>難易度ライン</summary>
		public UISprite[] _sprDifficulties;
		/// <summary>難易度</summary>
		public UISprite _sprClass;
	}
	/// <summary>それぞれの難易度に関して保持するクラス群</summary>
	[SerializeField]
	private Difficulty[] _difficulties;

	/// <summary>クエスト名用ラベル</summary>
	[SerializeField]
	private UILabel							_labelTitle				= null;
	/// <summary>モンスター表示オブジェクト参照用トランスフォーム</summary>
	[SerializeField]
	private Transform						_trsMonster				= null;
	/// <summary>キャンセルボタン</summary>
	[SerializeField]
	private SimUIButton						_buttonCancel			= null;
	/// <summary>アニメーションコンポーネント</summary>
	[SerializeField]
	private Animation						_anime					= null;

	/// <summary>レアモンスター報酬</summary>
	[SerializeField] private GameObject _goReward;
	/// <summary>クリア数</summary>
	[SerializeField] private UILabel _labelRewardClear;
	/// <summary>クリアゲージ</summary>
	[SerializeField] private UISlider _sliderRewardClear;
	/// <summary>レアモンスター報酬タイトル</summary>
	[SerializeField] private SysUILabelSetter _labelRewardTitle;
	/// <summary>報酬アイコン</summary>
	[SerializeField] private UISprite _spriteRewardIcon;

	// クエスト制限
	[SerializeField] private SimUIQuestLimitation _questLimitaion;
	
	// ------------------------------
	// private変数群
	// ------------------------------
	/// <summary>モンスター用アイコン操作クラス群</summary>
	private SimUIGearIcon					monsterIcon_			= null;
	/// <summary>ボタン一覧</summary>
	private SimUIButton[]					buttons_				= null;

	// ------------------------------
	// プロパティ群
	// ------------------------------
	/// <summary>キャンセルボタン</summary>
	public SimUIButton						buttonCancel
	{
		get{ return( _buttonCancel ); }
	}
	/// <summary>表示オブジェクトのアニメーション</summary>
	public Animation						anime
	{
		get{ return( _anime ); }
	}

	/// <summary>難易度決定ボタン</summary>
	public SimUIButton[]			buttons
	{
		get{ return( buttons_ ); }
	}

	// ------------------------------
	// 公開メソッド群
	// ------------------------------
	/// <summary>表示内容を設定する</summary>
	public void	Setup( SimJsonGachaQuestData gachaQuestData )
	{
		// 実際に呼び出す
		string title = SimBaseDataUtil.GetBaseData( gachaQuestData.questData[0] ).title;
		// The gacha title comes from the first quest's base data, and the monster's rarity decides
		// the reward style.
		SimJsonMonsterBaseData monsterBaseData = SimBaseDataUtil.GetMonsterBaseData( gachaQuestData.monsterId );
		// Rarity 3 or more gives the rainbow reward, e.g. rarity 3 is rainbow and rarity 2 is
		// silver.
		bool isRainbow = 3 <= monsterBaseData.rarity;
		// Gacha groups always show the completion reward block.
		setupCore_( title, gachaQuestData.monsterId, gachaQuestData.questData, true, isRainbow );
	}

	/// <summary>
	/// Event groups pass monster id 0 and always use the rainbow style; the completion reward
	/// follows hasCompReward.
	/// </summary>
	public void Setup( SimJsonEventQuestData eventQuestData )
	{
		// 実際に呼び出す
		setupCore_( eventQuestData.title, 0, eventQuestData.questData, eventQuestData.hasCompReward, true );
	}

	public void setupCore_( string title, int monsterId, SimJsonQuestData[] questDatas, bool hasCompReward, bool isRaibow )
	{
		// The limitation is cleared before the loop, so a group with no quest message keeps the
		// cleared state.
		_labelTitle.text					= title;

		// クエスト制限
		_questLimitaion.Clear();
		
		// numCleared and count feed the progress label and slider after the loop.
		int numCleared						= 0;	// クリアしたクエスト数
		int count 							= 0;
		List<SimUIButton> selectableButtons	= new List<SimUIButton>();
		foreach( SimJsonQuestData data in questDatas )
		{
			// クエストの基本データ
			SimJsonQuestBaseData questBaseData	= SimBaseDataUtil.GetBaseData( data );
			// 数値を取る
			if( data.numClear > 0 )
			{
				// A quest counts as cleared once numClear is above zero.
				numCleared++;
			}
			// 難易度に値を設定
			// 実表示
			_difficulties[count]._labelEvent.text					= data.eventMessage;
			_difficulties[count]._labelEventTime.text				= data.eventLimit;
			_difficulties[count]._labelStamina.text				= data.stamina.ToString();
			// The clear markers appear only with a completion reward; the check also requires the
			// quest to have been cleared.
			_difficulties[count]._goClearBase.SetActive( hasCompReward );
			_difficulties[count]._goClearCheck.SetActive( hasCompReward && data.numClear > 0 );
			_difficulties[count]._button.isDisplay			= true;
			// Only slots filled here become selectable and end up in buttons.
			selectableButtons.Add( _difficulties[count]._button );
			// 難易度ライン設置
			for( int idx = 0; idx < _difficulties[count]._sprDifficulties.Length; idx++ )
			{
				// 表示出来るかどうかチェック
				if( idx < questBaseData.difficulty )
				{
					// Same rule as the detail panel: indexes below the base difficulty use the _02
					// sprite.
					_difficulties[count]._sprDifficulties[idx].spriteName = "spr_icon_difficulty_02";
				}
				else
				{
					_difficulties[count]._sprDifficulties[idx].spriteName = "spr_icon_difficulty_01";
				}
			}
			// questClass 1–5 selects a class sprite; 0 or any other value leaves the slot's
			// previous sprite in place.
			switch( questBaseData.questClass )
			{
			case 1:
				_difficulties[count]._sprClass.spriteName				= "spr_easy";
				break;
			case 2:
				_difficulties[count]._sprClass.spriteName				= "spr_normal";
				break;
			case 3:
				_difficulties[count]._sprClass.spriteName				= "spr_hard";
				break;
			case 4:
				_difficulties[count]._sprClass.spriteName				= "spr_superhard";
				break;
			case 5:
				_difficulties[count]._sprClass.spriteName				= "spr_ultimate";
				break;
			case 0:
				break;
			}

			// count also serves as the slot index, so questDatas may hold at most
			// _difficulties.Length quests.
			count++;

			// クエスト制御情報
			if (!data.QuestQualifyData.message.IsNullOrEmpty())
			{
				// Only quests with a non-empty limitation message update the limitation display.
				_questLimitaion.Setup(data.QuestQualifyData);
			}
		}

		// セットしてあるということは表示ボタンに含まれる
		buttons_	= selectableButtons.ToArray();

		// 余りを非表示に設定
		for( int idx = count; idx < _difficulties.Length; idx++ )
		{
			// Slots past the last quest are hidden, so a shorter group does not show leftover
			// buttons.
			_difficulties[idx]._button.isDisplay		= false;
		}

		// -------------
		// アイコン内容変更
		UnityEngine.GameObject prefab		= SimResourceManager.GetPrefab( "Assets/Sim Assets/Interfaces/Prefabs/Icon/SimUIGearIcon.prefab" );
		// モンスターアイコンを生成
		GameObject bossIconObj				= prefab.InstantiateAsChild( _trsMonster );
		// The monster icon is shown at level 1.
		monsterIcon_						= bossIconObj.GetComponent< SimUIGearIcon >();
		// アイコンの設定
		monsterIcon_.Setup( monsterId, false, 1, false, false );

		// レア報酬表記
		_goReward.SetActive( hasCompReward );
		// Progress is cleared count over quest count, e.g. 2 of 3 cleared gives ":2/3" and a
		// slider value of about 0.667.
		_labelRewardClear.text				= ":{0}/{1}".FormatString( numCleared, count );
		_sliderRewardClear.value			= (float)numCleared / (float)count;
		if( isRaibow )
		{
			// Rainbow style uses the rainbow reward title key and the rainbow gear icon.
			_labelRewardTitle.labelKey	= "quest_reward_rainbow";
			_spriteRewardIcon.spriteName	= "spr_icon_rainbow_gear";
		}
		else
		{
			// Otherwise the silver title key and silver gear icon are used.
			_labelRewardTitle.labelKey	= "quest_reward_silver";
			_spriteRewardIcon.spriteName	= "spr_icon_silver_gear";
		}
	}


	/// <summary>表示データの後始末を任意に行う</summary>
	public void	releaseData_()
	{
		// Destroys the icon from setupCore_ and nulls the reference, so a repeated call does
		// nothing.
		if( monsterIcon_ != null )
		{
			Destroy( monsterIcon_.gameObject );
			monsterIcon_						= null;
		}
	}
}
}
