/*
 * Fills the title bar of the hunter detail page in one of two ways. From a full player record it
 * shows name, level, degree, favorite mark, weapon icon, friend status and rank. For the
 * equipment-change view it uses bare hunter gear, shows a fixed caption and hides the player-only
 * parts. Both overloads derive the weapon icon the same way, from the weapon's base data.
 */
namespace Simulation
{
	using UnityEngine;
	using DRAROTEC;

	/// <summary>
	/// ハンター詳細ページ/ハンター情報
	/// </summary>
	public class SimUIDetailHunterTitle : MonoBehaviour
	{
		[SerializeField]
		private UILabel _labelName;
		[SerializeField]
		private UILabel _labelLevel;
		[SerializeField]
		private SimUIHunterDegree _hunterDegree;
		[SerializeField]
		private SimUIHunterRank _hunterRank;
		[SerializeField]
		private UISprite _spriteWeaponIcon;
		[SerializeField]
		private GameObject[] _goFriendStatus;
		[SerializeField]
		private GameObject _goFavorite;

		//-----------------------------------------------------------------------
		// Function
		//-----------------------------------------------------------------------
		/// <summary>
		/// プレイヤー情報を設定する
		/// </summary>
		/// <param name="playerData">表示するプレイヤーデータ</param>
		public void Setup(SimJsonPlayerData playerData)
		{
			_labelName.text = playerData.name;
			_labelLevel.text = playerData.level.ToString();

            // The degree and rank components are optional and are skipped when unassigned; the
            // other references must be set.
            if (_hunterDegree != null)
            {
                // 称号の設定
                _hunterDegree.Setup(playerData.degreeData);
            }

			// お気に入り
			_goFavorite.SetActive(playerData.favorite);

			// 武器アイコン
			_spriteWeaponIcon.spriteName = 
				SimIconUtil.GetEquipIconName(SimBaseDataUtil.GetBaseData(playerData.hunter.weapon));

			// At most one friend marker is active: the one whose index equals playerData.friend.
			// For example, friend 1 activates only _goFriendStatus[1], and a value outside the
			// array hides them all. Null slots are skipped.
			for (int i = 0; i < _goFriendStatus.Length; i++)
			{
				if(_goFriendStatus[i] != null)
				{
					_goFriendStatus[i].SetActive(playerData.friend == i);
				}
			}

			if (_hunterRank != null)
			{
				// ランクの設定
				_hunterRank.Setup(playerData.rank);
			}
		}

		/// <summary>
		/// 防具変更矢印で設定する
		/// </summary>
		/// <param name="hunterData">表示するハンターデータ</param>
		public void Setup(SimJsonHunterData hunterData)
		{
			_labelName.text = SysTextData.GetText("profile_change_equip");
			_labelLevel.gameObject.SetActive(false);
			if(_hunterDegree != null)
			{
				_hunterDegree.Hide();
			}
            _goFavorite.gameObject.SetActive(false);

            _spriteWeaponIcon.spriteName = SimIconUtil.GetEquipIconName(SimBaseDataUtil.GetBaseData(hunterData.weapon));

			for (int i = 0; i < _goFriendStatus.Length; i++)
			{
				if (_goFriendStatus[i] != null)
				{
					_goFriendStatus[i].SetActive(false);
				}
			}

        }
    }
}
