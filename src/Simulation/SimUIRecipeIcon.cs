/*
 * Shows a recipe as an icon. A recipe id, or an orb id given directly, is looked up as orb base
 * data, and its rarity and id choose the frame sprite and the monster texture path. Initialize and
 * an unknown id both hide the frame and the texture.
 */
using UnityEngine;
using DRAROTEC;

namespace Simulation
{
	/// <summary>
	/// 錬成レシピアイコン
	/// </summary>
	public class SimUIRecipeIcon : MonoBehaviour
	{
		private SimJsonOrbBaseData orbBaseData_;	///< オーブ基本データ

		[SerializeField]
		private SimUIButton _button = null;
		[SerializeField]
		private UISprite _spriteBase = null;
		[SerializeField]
		private SimUITextureLoader _texMonster = null;

		/// <summary>
		/// ボタンコンポーネント.
		/// </summary>
		public SimUIButton button
		{
			get {
				return _button;
			}
		}
		
		/// <summary>
		/// オーブ基本データ.
		/// </summary>
		/// <value>オーブ基本データ.</value>
		public SimJsonOrbBaseData orbBaseData
		{
			get {
				return orbBaseData_;
			}
		}

		/// <summary>
		/// 初期化処理.
		/// </summary>
		public void Initialize()
		{
			_spriteBase.enabled = false;
			_texMonster.gameObject.SetActive(false);
			orbBaseData_ = null;
		}
		
		/// <summary>
		/// アイコンのセットアップ.
		/// </summary>
		/// <param name="recipeId">レシピID .</param>
		public void Setup(int recipeId)
		{
			// Recipe ids are turned into orb item ids through item category 3.
			int orbId = SimItemUtil.GetItemId(GameDef.ID_TYPE_ORB, recipeId);
			SetupOrbId(orbId);
		}
		
		public void SetupOrbId(int orbId)
		{
			// The lookup result is stored even when null, so orbBaseData reads null after a failed
			// setup.
			orbBaseData_ = SimBaseDataUtil.GetOrbBaseData(orbId);
			if (orbBaseData_ == null) 
			{
				_spriteBase.enabled = false;
				_texMonster.gameObject.SetActive(false);
			} 
			else 
			{
				_spriteBase.enabled = true;
                _texMonster.gameObject.SetActive(true);
                // Rarity is padded to two digits, so rarity 4 gives "spr_icon_recipe_04".
                _spriteBase.spriteName = "spr_icon_recipe_"+ orbBaseData_.rarity.ToString("D2");
                // The orb id is reduced to its base item id and padded to seven digits for the
                // file name.
                _texMonster.filename = string.Format("Assets/DLC/2DTextures/Monster_Icon/mo_{0:D7}.png", SimItemUtil.GetItemBaseId(orbBaseData_.id));
			}
		}
	}
}
