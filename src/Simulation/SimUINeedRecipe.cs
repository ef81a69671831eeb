using DRAROTEC;
using UnityEngine;

namespace Simulation
{
	/// <summary>
	/// 必須アイテムセル.
	/// </summary>
    public class SimUINeedRecipe : MonoBehaviour
    {
        /// レシピデータ.
        SimJsonOrbRecipeData recipeData_;

        /// レシピアイコン.
        SimUIRecipeIcon recipeIcon_;

        /// ゲイン文字列.
        [SerializeField]
        UILabel _gainLabel = null;
        public UILabel gainLabel
        {
            get { return _gainLabel; }
            set { _gainLabel = value; }
        }

        /// 必要アイテム名.
        [SerializeField]
        UILabel _nameLabel = null;
        public UILabel nameLabel
        {
            get { return _nameLabel; }
            set { _nameLabel = value; }
        }
        
        /// アイコン親.
        [SerializeField]
        Transform _recipeRoot = null;

        /// <summary>
        /// セットアップ
        /// </summary>
        /// <param name="recipeData"> レシピデータ </param>
        public void Setup(SimJsonOrbRecipeData recipeData)
        {
            // A null recipe leaves the cell and its labels unchanged.
            if (recipeData == null) return;

            recipeData_ = recipeData;

            _nameLabel.text = SimItemUtil.GetItemName(recipeData_.receiptId);
            _gainLabel.text = recipeData.num.ToString();
            
            // The icon prefab is instantiated only on the first Setup; later calls show the new
            // recipe's id on it.
            if( recipeIcon_ == null )
			{
				recipeIcon_ = SimResourceManager.GetPrefab("Assets/Sim Assets/Interfaces/Prefabs/Icon/SimUIRecipeIcon.prefab").InstantiateAsChild( _recipeRoot ).GetComponent<SimUIRecipeIcon>();
			}
			recipeIcon_.Setup(recipeData_.id);

            return;
        }
	}
}
