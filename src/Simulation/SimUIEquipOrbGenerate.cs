/*
 * Shows the result of one orb recipe: the orb's name, level text, a possession count, a level
 * label and an orb icon placed under _orbRoot. Setup looks up base data by recipe id and level
 * data for the given level, which defaults to 1, and then fills the labels. The icon prefab is
 * instantiated on the first call only, and later calls reuse it.
 */
using DRAROTEC ;
using UnityEngine;

namespace Simulation
{
	public class SimUIEquipOrbGenerate:MonoBehaviour
	{
		SimJsonOrbRecipeData recipeData_;

		[SerializeField] private UILabel _nameLabel;

		[SerializeField] private UILabel _textLabel;

		[SerializeField] private UILabel _gainLabel;

		[SerializeField] private UILabel _levelLabel;

		[SerializeField] private UnityEngine.Transform _orbRoot;


		SimUIOrbIcon			orbIcon_;

		public UILabel nameLabel
		{
			get { return _nameLabel; }
			set { _nameLabel = value; }
		}
		public UILabel textLabel
		{
			get { return _textLabel; }
			set { _textLabel = value; }
		}
		public UILabel gainLabel
		{
			get { return _gainLabel; }
			set { _gainLabel = value; }
		}
		public UnityEngine.Transform orbRoot
		{
			get { return _orbRoot; }
			set { _orbRoot = value; }
		}


		public void Setup(SimJsonOrbRecipeData recipeData, int orbNum, int level = 1)
		{
			// A null recipe leaves every label and the icon as they were.
			if (recipeData == null) {
				return;
			}
			recipeData_ = recipeData;

			SimJsonOrbBaseData baseData = SimBaseDataUtil.GetOrbBaseData (recipeData_.id);
			// The level argument selects the text and level label. SimOrbGenerateView passes none,
			// so level 1 is used there.
			SimJsonOrbLevelBaseData levelBaseData = SimBaseDataUtil.GetLevelBaseData (baseData,level);

			_nameLabel.text = baseData.name;
			_textLabel.text = levelBaseData.text;
			// The count is supplied by the caller; SimOrbGenerateView passes
			// SimItemUtil.GetOrbPossession.
			_gainLabel.text = orbNum.ToString ();
			_levelLabel.text = SysTextData.GetText("profile_level") + " " + levelBaseData.level;

			// The icon is created only once; later calls show the new recipe's orb on it.
			if( orbIcon_ == null)
			{
				orbIcon_ = SimResourceManager.GetPrefab("Assets/Sim Assets/Interfaces/Prefabs/Icon/SimUIOrbIcon.prefab"
				                                                  ).InstantiateAsChild(_orbRoot).GetComponent<SimUIOrbIcon>();
			}
			// The icon is set up at level 1 whatever level was passed. Its own possession display
			// is hidden, because _gainLabel shows the count.
			orbIcon_.Setup(recipeData_.id,1);
			orbIcon_.showPossession = false;
		}

	}

}
