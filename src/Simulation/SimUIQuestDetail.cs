/*
 * Fills the quest detail panel from a quest record and its base data: title, stamina, clear count,
 * limitation, the player's and a friend's best clear times, event text, difficulty sprites, which
 * play-mode buttons are enabled, and monster icons. Each Setup first calls releaseData_ to destroy
 * the icons from the previous call. It then instantiates a gear icon for the boss and one for each
 * listed monster, shown as secret until the quest has been cleared. Null input leaves the icons
 * cleared and the labels unchanged.
 */
using DRAROTEC;
using UnityEngine;

namespace Simulation
{
/// <summary>クエスト詳細用操作クラス</summary>
public class SimUIQuestDetail : MonoBehaviour
{
	// ----------------------------
	// インスペクタ設定
	// ----------------------------
	/// <summary>クエスト名用ラベル</summary>
	[SerializeField]
	private UILabel							_labelTitle				= null;
	/// <summary>スタミナ消費ラベル</summary>
	[SerializeField]
	private UILabel							_labelStamina			= null;
	/// <summary>クリア回数ラベル</summary>
	[SerializeField]
	private UILabel							_labelClear				= null;
	/// <summary>自分のクリアタイムラベル</summary>
	[SerializeField]
	private SysUILabelSetter				_labelMyBestScore		= null;
	/// <summary>
	/// Hundredths-of-a-second part of the player's best time.
	/// </summary>
	[SerializeField]
	private SysUILabelSetter				_labelMyBestScoreMilli	= null; // 0.01秒部分

	/// <summary>
	/// Player name shown next to the best time.
	/// </summary>
	[SerializeField]
	private SysUILabelSetter				_labelMyBestName		= null;
	/// <summary>フレンドのクリアタイムラベル</summary>
	[SerializeField]
	private SysUILabelSetter				_labelFriendBestScore		= null;
	/// <summary>
	/// Hundredths part of the friend's best time.
	/// </summary>
	[SerializeField]
	private SysUILabelSetter				_labelFriendBestScoreMilli	= null;

	/// <summary>
	/// Friend name shown next to the friend's time.
	/// </summary>
	[SerializeField]
	private SysUILabelSetter				_labelFriendBestName		= null;
	/// <summary>ボスモンスター表示オブジェクト参照用トランスフォーム</summary>
	[SerializeField]
	private Transform						_trsBossMonster			= null;
	/// <summary>クエストモンスター表示オブジェクト参照用トランスフォーム</summary>
	[SerializeField]
	private Transform[]						_trsMonsters			= null;
	/// <summary>ソロボタン</summary>
	[SerializeField]
	private SimUIButton						_buttonSolo				= null;
	/// <summary>マルチボタン</summary>
	[SerializeField]
	private SimUIButton						_buttonMulti			= null;
	/// <summary>マルチ参加</summary>
	[SerializeField] private SimUIButton mButtonMultiJoin;
	/// <summary>フレンド限定マルチボタン</summary>
	[SerializeField]
	private SimUIButton						_buttonMultiFriend		= null;
	/// <summary>アニメーションコンポーネント</summary>
	[SerializeField]
	private Animation						_anime					= null;

	/// <summary>クエストの難易度ライン表示</summary>
	[SerializeField]
	private UISprite[]						_spriteDifficulty 		= null;

	/// <summary>マルチクエストの出現メッセージ</summary>
	[SerializeField]
	private UILabel							_labelEventMessage		= null;

	/// <summary>クエストの残り時間の表示</summary>
	[SerializeField]
	private UILabel							_labelEventLimit		= null;

	// クエスト制限
	[SerializeField] private SimUIQuestLimitation _questLimitaion;
	
	// ------------------------------
	// private変数群
	// ------------------------------
	/// <summary>ボスモンスター用アイコン操作クラス</summary>
	private SimUIGearIcon					bossIcon_				= null;
	/// <summary>モンスター用アイコン操作クラス群</summary>
	private SimUIGearIcon[]					monsterIcons_			= null;

	// ------------------------------
	// プロパティ群
	// ------------------------------
	/// <summary>ソロボタン</summary>
	public SimUIButton						buttonSolo
	{
		get{ return( _buttonSolo ); }
	}
	/// <summary>マルチボタン</summary>
	public SimUIButton						buttonMulti
	{
		get{ return( _buttonMulti ); }
	}

	/// <summary>マルチ参加ボタン</summary>
	public SimUIButton ButtonMultiJoin
	{
		get { return mButtonMultiJoin; }
	}
	/// <summary>フレンド限定マルチボタン</summary>
	public SimUIButton						buttonMultiFriend
	{
		get{ return( _buttonMultiFriend ); }
	}
	/// <summary>表示オブジェクトのアニメーション</summary>
	public Animation						anime
	{
		get{ return( _anime ); }
	}

	// ------------------------------
	// 公開メソッド群
	// ------------------------------
	/// <summary>表示の更新</summary>
	public void	Setup( SimJsonQuestData questData, SimJsonQuestBaseData questBaseData )
	{
		// 前回の表示データを破棄
		releaseData_();

		// Checked after the release, so even null input clears the previous icons.
		if( questData == null || questBaseData == null )	return;

		// タイトル
		_labelTitle.text						= SimQuestUtil.GetQuestTitleOneLine( questBaseData );
		// スタミナ消費
		_labelStamina.text						= questData.stamina.ToString();
		// クリア回数
		_labelClear.text						= questData.numClear.ToString();

		// クエスト条件
		_questLimitaion.Setup(questData.QuestQualifyData);
		
		// 自分のクリアタイム
		if (questData.clearTime < 0)
		{
			// A negative time means no record, so the time and name labels are hidden.
			_labelMyBestName.cachedLabel.enabled = _labelMyBestScoreMilli.cachedLabel.enabled = _labelMyBestScore.cachedLabel.enabled = false;
		}
		else
		{
			// Milliseconds are split into minutes, seconds and hundredths, e.g. 754321 gives
			// hundredths 32, sec 754, min 12, then sec 34, passed as "12", "34" and "32".
			int ms = questData.clearTime % 1000 / 10; // 0.01秒部分
			var sec = questData.clearTime / 1000;
			int min = sec / 60;
			sec -= (min * 60);
			
			// Minutes over 99 are shown as 99:59 to keep two digits, e.g. 6000000 ms gives min
			// 100, so 99 and 59; hundredths are not changed.
			if (99 < min)
			{
				min = 99;
				sec = 59;
			}
			
			_labelMyBestName.cachedLabel.enabled = _labelMyBestScoreMilli.cachedLabel.enabled = _labelMyBestScore.cachedLabel.enabled = true;
			_labelMyBestScore.SetArgs( new[] {min.ToString( "D2" ), sec.ToString( "D2" )} );
			_labelMyBestScoreMilli.SetArgs( new[] {ms.ToString("D2") } );
			_labelMyBestName.SetArgs( new[] { SimParamManager.jsonHome.userParam.name } );
		}

		// フレンドのクリアタイム
		if (questData.friendClearTime < 0)
		{
			_labelFriendBestName.cachedLabel.enabled = _labelFriendBestScoreMilli.cachedLabel.enabled = _labelFriendBestScore.cachedLabel.enabled = false;
		}
		else
		{
			// Same split and cap as the player's time, applied to the friend's record.
			int ms = questData.friendClearTime % 1000 / 10; // 0.01秒部分
			var sec = questData.friendClearTime / 1000;
			int min = sec / 60;
			sec -= (min * 60);
			if (99 < min)
			{
				min = 99;
				sec = 59;
			}
			
			
			
			_labelFriendBestName.cachedLabel.enabled = _labelFriendBestScoreMilli.cachedLabel.enabled = _labelFriendBestScore.cachedLabel.enabled = true;
			_labelFriendBestScore.SetArgs( new[] {min.ToString( "D2" ), sec.ToString( "D2" )} );
			_labelFriendBestScoreMilli.SetArgs( new[] {ms.ToString( "D2" ) });
			_labelFriendBestName.SetArgs( new[] {questData.friendName } );
		}
		
		_labelEventMessage.text = questData.eventMessage;
		_labelEventLimit.text = questData.eventLimit;
		// クエストの難易度表示
		for( int idx = 0; idx < _spriteDifficulty.Length; idx++ )
		{
			// 星表示検知用
			if( idx < questBaseData.difficulty )
			{
				// Sprites with an index below the difficulty use the _02 variant, e.g. difficulty
				// 3 with 5 sprites marks the first three.
				_spriteDifficulty[ idx ].spriteName = "spr_icon_difficulty_02";
			}
			else
			{
				_spriteDifficulty[ idx ].spriteName = "spr_icon_difficulty_01";
			}
		}
		
		// 募集制限
		if( buttonSolo != null )
		{
			// playLimit 2 disables solo and playLimit 1 disables the three multiplayer buttons;
			// any other value leaves all enabled. Each button may be unassigned, hence the null
			// checks.
			buttonSolo.isEnable				= ( questBaseData.playLimit != 2 );
		}
		if( buttonMulti != null )
		{
			buttonMulti.isEnable			= ( questBaseData.playLimit != 1 );
		}
		if( ButtonMultiJoin != null )
		{
			ButtonMultiJoin.isEnable		= ( questBaseData.playLimit != 1 );
		}

		if( buttonMultiFriend != null )
		{
			buttonMultiFriend.isEnable		= ( questBaseData.playLimit != 1 );
		}

		// -------------
		// アイコン内容変更
		UnityEngine.GameObject prefab		= SimResourceManager.GetPrefab( "Assets/Sim Assets/Interfaces/Prefabs/Icon/SimUIGearIcon.prefab" );
		// ボスモンスターアイコンを生成
		GameObject bossIconObj				= prefab.InstantiateAsChild( _trsBossMonster );
		// The icon prefab is loaded by path on every Setup, and the boss icon is placed under
		// _trsBossMonster.
		bossIcon_							= bossIconObj.GetComponent< SimUIGearIcon >();

		// アイコンの設定
		if (questData.numClear == 0)
		{
			// Until the first clear, the boss is shown as a secret icon without level or class.
			bossIcon_.SetupSecret();
		}
		else
		{
			bossIcon_.Setup( questBaseData.boss, false, questBaseData.bossLv, false, false );
			// Cleared quests show the boss's level and class labels.
			bossIcon_.showLabel				= SimUIGearIcon.IconLabel.Level | SimUIGearIcon.IconLabel.Classes;
		}
		
		// 一番さきまでデプスを張る(アイコンは別オブジェクトには移動しない)
		SysUIUtil.AddDepthRecursively( bossIcon_.gameObject, 10 );

		// =============
		// モンスターアイコン配置
		if( questBaseData.monster.Length > 0 )
		{
			// One icon per monster is placed under _trsMonsters[idx], so there must be at least as
			// many transforms as monsters.
			monsterIcons_	= new SimUIGearIcon[ questBaseData.monster.Length ];
			for( int idx = 0; idx < questBaseData.monster.Length; idx++ )
			{
				// モンスターアイコンを生成
				var monsterIconObj	= prefab.InstantiateAsChild( _trsMonsters[idx] );
				monsterIcons_[idx]	= monsterIconObj.GetComponent< SimUIGearIcon >();

				// アイコンの設定
				if (questData.numClear == 0)
				{
					monsterIcons_[idx].SetupSecret();
				}
				else
				{
					// monsterLv is read in parallel with monster by the same index.
					monsterIcons_[idx].Setup( questBaseData.monster[idx], false, questBaseData.monsterLv[idx], false, false );
					monsterIcons_[idx].showLabel	= SimUIGearIcon.IconLabel.Level | SimUIGearIcon.IconLabel.Classes;
				}
				// 一番さきまでデプスを張る(アイコンは別オブジェクトには移動しない)
				SysUIUtil.AddDepthRecursively( monsterIcons_[idx].gameObject, 10 );
			}
		}
	}


	/// <summary>表示データの後始末を任意に行う</summary>
	public void	releaseData_()
	{
		// Destroys the icons created by Setup and nulls the references, so a repeated call does
		// nothing.
		if( bossIcon_ != null )
		{
			Destroy( bossIcon_.gameObject );
			bossIcon_					= null;
		}
		if( monsterIcons_ != null )
		{
			foreach( SimUIGearIcon monster in monsterIcons_ )
			{
				Destroy( monster.gameObject );
			}
			monsterIcons_				= null;
		}
	}
}
}
