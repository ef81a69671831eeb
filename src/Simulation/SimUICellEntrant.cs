/*
 * Fills one entrant cell with a player's level, title, name, total power, weapon icon, 3D hunter
 * model, friend and favourite marks, hunter rank and result order. The array overload stores the
 * whole entrant array, so WrapSetup can later rebind the same cell to another list index. The
 * model is put on a culling layer chosen from the cell number, and the cell's camera mask is set
 * to match it.
 */
using System.Collections.Generic;		// List<>. ※Systemではないので注意.
using UnityEngine;
using DRAROTEC;

namespace Simulation
{
	/**
	 * @brief	ハンターリスト1セル当たりのインスタンスに付けるスクリプト.
	 */
	public class SimUICellEntrant : SimUICell
	{
		// 通常リスト内のデータ.
		private SimJsonCompeEntryPlayerData[]	playerDatas_       = null;

		[SerializeField]	private	UILabel					_labelLevel			= null;		///< レベル.
		[SerializeField]	private	UILabel					_labelDegree		= null;		///< 称号名.
		[SerializeField]	private	UILabel					_labelName			= null;		///< 名前.
		[SerializeField]	private	UILabel					_labelTotalPower	= null;		///< 総合戦闘力.
		[SerializeField]	private	UISprite				_sprWeapon			= null;		///< 武器.
		[SerializeField]	private	SimUIHunterModel		_hunterModel		= null;		///< 装備アバター.
		[SerializeField]	private	Camera					_hunterCamera		= null;		///< 装備アバター用カメラ.
		[SerializeField]	private	SimUIButton				_button				= null;		///< ボタン.
		[SerializeField]	private	UILabel					_labelFriend		= null;		///< フレンド.
		[SerializeField]	private	UILabel					_labelRealFriend	= null;		///< フレンド.
		[SerializeField]	private	UISprite				_sprFavorite		= null;		///< お気に入りアイコン.
		[SerializeField]	private	UILabel					_hunterRankShortLabel	= null;		///< ハンターランク(表示用w).
		[SerializeField]	private	UISprite				_rankSprite				= null;		///< ハンターランク(表示用w).
		[SerializeField]	private GameObject				_goResultRanking		= null;		///< ランキング.
		[SerializeField]	private	UILabel					_resultRankingLabel		= null;		///< ランキング.
		[SerializeField]	private	UISprite				_resultRankingSprite	= null;		///< ランキング.


		// getter/setter ------------------------------------------------------

		public	SimUIHunterModel		hunterModel	{ get { return _hunterModel;	} }
		public	Camera					hunterCamera{ get { return _hunterCamera;	} }
		public	SimUIButton				button		{ get { return _button;			} }

		/// <summary>
		/// Write-only; toggles the favourite icon without rerunning Setup.
		/// </summary>
		public bool favorite
		{
			set
			{
				_sprFavorite.gameObject.SetActive( value );
			}
		}

		// データのセットアップ.
		public void Setup(  SimJsonCompeEntryPlayerData[] playerDatas, int cellNo, int listIndex )
		{
			// Must be set before any WrapSetup call, which indexes this array.
			playerDatas_       = playerDatas;
			this.listIndex     = listIndex;
			// listIndex must lie within playerDatas; an index out of range throws before any label
			// is filled.
			Setup( playerDatas[listIndex], cellNo, listIndex );
		}

		// データのセットアップ.
		public void Setup( SimJsonCompeEntryPlayerData playerData, int cellNo, int listIndex )
		{
			this.listIndex     = listIndex;
			
			// レベル.
			_labelLevel.text = playerData.level.ToString();
			
			// 称号名.
			_labelDegree.text = playerData.degreeData.name;

			// 名前.
			_labelName.text = playerData.name;
            
			// 総合戦闘力.
			_labelTotalPower.text = playerData.totalPower.ToString();
			
			// 武器アイコン.
			SimJsonGearBaseData gearBaseData = SimJsonGameBaseDataExtension.GetGearBaseData( SimParamManager.jsonGameBaseData, playerData.weaponGearId );
			// The weapon icon comes from the gear base data looked up by weaponGearId.
			_sprWeapon.spriteName = SimIconUtil.GetEquipIconName(gearBaseData);

			// 防具類のセットアップ.
			// プレファブをロードしてキャラクターを作るのは時間がかかるので、
			// レイヤーを設定してキャラクターを使いまわすようにしています.
			_hunterModel.Setup( playerData.weaponGearId, 
						   		playerData.headGearId, 
						   		playerData.armGearId, 
						   		playerData.bodyGearId, 
						   		playerData.gender,
								playerData.face,
						   		SimHunterUtil.GetCullingLayerName( cellNo ) );
			// The camera draws only the model's layer, so cells given different layer names by
			// cellNo do not show each other's hunters.
			_hunterCamera.cullingMask = _hunterModel.layerMask;

			// フレンド情報
			_labelFriend.gameObject.SetActive( playerData.friend == 1 );
			// friend 1 shows the first label and 2 the second; any other value hides both.
			_labelRealFriend.gameObject.SetActive( playerData.friend == 2 );
			
			// お気に入り登録
			_sprFavorite.gameObject.SetActive( playerData.favorite );

			// hunterRankId is 1-based: id 1 reads hunterRank[0], and id 0 would index -1 and
			// throw.
			_hunterRankShortLabel.text = SimParamManager.jsonGameBaseData.hunterRank[playerData.hunterRankId-1].shortName;

			// The sprite name is the prefix plus the rank's layer, e.g. layer 3 gives
			// spr_icon_hr_03.
			_rankSprite.spriteName = "spr_icon_hr_0" + SimParamManager.jsonGameBaseData.hunterRank[playerData.hunterRankId-1].layer.ToString();

            // order 0 hides the whole ranking block.
            if( playerData.order != 0)
            {
                _goResultRanking.SetActive(true);
                _resultRankingLabel.text = playerData.order.ToString();
                // Orders 1 to 3 use numbered backs, e.g. 2 gives spr_rank_back_2; every other
                // non-zero order uses spr_rank_back_other.
                switch (playerData.order)
                {
                    case 1:
                    case 2:
                    case 3:
                        _resultRankingSprite.spriteName = "spr_rank_back_" + playerData.order.ToString();
                        break;
                    default:
                        _resultRankingSprite.spriteName = "spr_rank_back_other";
                        break;
                }
            }
            else
            {
                _goResultRanking.SetActive(false);
            }
		}

		/* WrapCell用 -------------------------------------------------------- */
		// セットアップ.
		public override void WrapSetup( int cellNo, int listIndex )
		{
			// cellNo is passed through unchanged, so the culling layer stays with the cell while
			// the entrant shown changes.
			base.WrapSetup( cellNo, listIndex );
			Setup( playerDatas_[listIndex], cellNo, listIndex );	// playerDatas_はSetup時にセット.
		}
	}
}
