/*
 * Builds the orb generation panel from four prefabs: an orb display, a soul material indicator, a
 * needed-recipe display and a generate button, each set up from one recipe. cmdCreate is called
 * repeatedly and advances by phase: phase 0 starts every asynchronous load, and phase 1 returns
 * early until all loads are done, then instantiates and sets up the four parts. UpdateView re-runs
 * the same setups and reads the four component fields, so it needs cmdCreate to have finished
 * first. release_ destroys the instances and is reached from both cmdRelease and OnDestroy.
 */
using DRAROTEC ;
using UnityEngine;

namespace Simulation
{
	public class SimOrbGenerateView: SimPanelView
	{
		/// <summary>
		/// Each value indexes both ResourceNames and requests_, and Num is the count. A new entry
		/// needs its path at the same position in ResourceNames.
		/// </summary>
		enum ResourceType
		{
			GeberateOrb=0,
			Soul,
			Button,

			NeedRecipe,

			Num
		};

		/// <summary>
		/// The path order matches ResourceType: orb display, soul, button, then needed recipe.
		/// </summary>
		private string[] ResourceNames = new string[]{"Assets/Sim Assets/Interfaces/Prefabs/Equip/Orb/SimEquipOrbGenerate.prefab",
												"Assets/Sim Assets/Interfaces/Prefabs/Equip/Arousal/SimEquipIndicateMaterialSoul.prefab",
												"Assets/Sim Assets/Interfaces/Prefabs/Equip/Orb/SimGenerateBtn.prefab",
												"Assets/Sim Assets/Interfaces/Prefabs/Equip/Orb/SimNeedRecipe.prefab"};
		private SysResourceRequest[] requests_	= null;

		private SimJsonOrbRecipeData recipeData_;
		/// <summary>
		/// The level is passed only to SimItemUtil.GetOrbPossession. The orb display's own Setup
		/// runs with its default level.
		/// </summary>
		private int level_;

		private SimUIEquipOrbGenerate 	orbGenerate_ 	= null;
		private SimUIArousalSoul needSoul_;
		private SimUINeedRecipe needRecipe_;
		private SimUIArousalBtn generateButton_;

		public SimOrbGenerateView(SimJsonOrbRecipeData recipeData, int level)
		{
			recipeData_ = recipeData;
			level_ = level;
		}

		public SimUIEquipOrbGenerate orbGenerate
		{
			get{ 
				return orbGenerate_;
			}
		}

		public SimUIArousalSoul needSoul
		{
			get{ 
				return needSoul_;
			}
		}

		public SimUIArousalBtn generateButton
		{
			get{ 
				return generateButton_;
			}
		}

		/// <summary>
		/// The owning window calls this after a successful generation, with the recipe entry taken
		/// from the reloaded data.
		/// </summary>
		public void UpdateView(SimJsonOrbRecipeData recipeData)
		{
			recipeData_ = recipeData;
			orbGenerate_.Setup (recipeData_, SimItemUtil.GetOrbPossession (recipeData_.id, level_));
			needSoul_.Setup (recipeData_);
			// The start button is enabled only when both needSoul_ checks pass for a count of 1
			// and at least one recipe is held. For example, recipeData_.num of 0 disables it
			// whatever the checks return.
			generateButton_.startButton.isEnable = needSoul_.CheckRecipe (recipeData_, 1) && needSoul_.CheckNeedGold (recipeData_, 1) && recipeData_.num > 0;

			needRecipe_.Setup (recipeData_);
		}

		#region implemented abstract members of SimViewBase

		public override void cmdCreate ()
		{
			switch (phase) {
			case 0:
				requests_ = new SysResourceRequest[(int)ResourceType.Num];
				for (int i = 0; i < (int)ResourceType.Num; i++) {
					requests_ [i] = SysResourceLoader.Load (ResourceNames [i], SysResourceLoadType.Async);
				}
				++phase;
				break;

			case 1:
				for (int i = 0; i < (int)ResourceType.Num; i++) {
					// Returning leaves phase at 1, so the next call checks every request again.
					// Nothing is instantiated until all four prefabs are loaded.
					if (!requests_ [i].isDone)
						return;
				}
				orbGenerate_ = SysUIPanelManager.Instantiate2d (panelId, SysUIAnchorType.Top,
					requests_ [(int)ResourceType.GeberateOrb].prefab).GetComponent<SimUIEquipOrbGenerate> ();
				orbGenerate_.Setup (recipeData_, SimItemUtil.GetOrbPossession (recipeData_.id, level_));

				needSoul_ = SysUIPanelManager.Instantiate2d (panelId, SysUIAnchorType.Top,
					requests_ [(int)ResourceType.Soul].prefab).GetComponent<SimUIArousalSoul> ();
				needSoul_.Setup (recipeData_);

				needRecipe_ = SysUIPanelManager.Instantiate2d (panelId, SysUIAnchorType.Top,
					requests_ [(int)ResourceType.NeedRecipe].prefab).GetComponent<SimUINeedRecipe> ();
				needRecipe_.Setup (recipeData_);

				generateButton_ = SysUIPanelManager.Instantiate2d (panelId, SysUIAnchorType.Top,
					requests_ [(int)ResourceType.Button].prefab).GetComponent<SimUIArousalBtn> ();
				// This is the same enable rule as in UpdateView. needSoul_ must already be
				// instantiated above, because the rule calls it.
				generateButton_.startButton.isEnable = needSoul_.CheckRecipe (recipeData_, 1) && needSoul_.CheckNeedGold (recipeData_, 1) && recipeData_.num > 0;

				Done ();
				break;
			}
		}

		public override void cmdRelease ()
		{
			release_ ();
			Done ();
		}

		#endregion

		#region MonoBehaviour functions

		/// <summary>
		/// This function is called when the MonoBehaviour will be destroyed.
		/// </summary>
		override protected void OnDestroy ()
		{
			release_ ();

			base.OnDestroy ();
		}

		#endregion

		/// <summary>
		/// Each field is set to null after its object is destroyed, so a second call, such as
		/// OnDestroy after cmdRelease, skips it.
		/// </summary>
		protected void release_ ()
		{
			if (orbGenerate_ != null) {
				GameObject.Destroy (orbGenerate_.gameObject);
				orbGenerate_ = null;
			}
			if (needSoul_ != null) {
				GameObject.Destroy (needSoul_.gameObject);
				needSoul_ = null;
			}
			if (generateButton_ != null) {
				GameObject.Destroy (generateButton_.gameObject);
				generateButton_ = null;
			}
			if(needRecipe_ != null){
				GameObject.Destroy (needRecipe_.gameObject);
				needRecipe_ = null;
			}
		}
	}
}
