/*
 * Loads four UI prefabs asynchronously and builds from them a gear-editing screen on the view's
 * panel: a deck selection list, the equipment edit panel and a copy button. cmdCreate starts every
 * load, waits until all are done, then instantiates and links the parts. The accessors give window
 * code the buttons of the built parts. release_ destroys the built objects and unloads the assets,
 * and both cmdRelease and OnDestroy call it.
 */
using UnityEngine;

namespace Simulation
{
	public class SimEquipGearView: SimPanelView
	{
		/// <summary>
		/// The order must match ResourceNames; Num sets the size of the request array.
		/// </summary>
		private enum ResourceType
		{
			QuestDeckSelect,
			CellQuestDeck,
			EquipGearEdit,
			MenuSubCopy,
			
			Num
		}
		
		/// <summary>
		/// Indexed by ResourceType, so a new type needs its path at the same position.
		/// </summary>
		private string[] ResourceNames =
		{
			"Assets/Sim Assets/Interfaces/Prefabs/Quest/SimQuestDeckSelectMulti.prefab",
			"Assets/Sim Assets/Interfaces/Prefabs/Quest/SimCellQuestDeckMulti.prefab",
			"Assets/Sim Assets/Interfaces/Prefabs/Equip/SimEquipChange.prefab",
			"Assets/Sim Assets/Interfaces/Prefabs/Equip/SimMenuSubCopy.prefab"
		};
		
		private DRAROTEC.SysResourceRequest[]				requests_;
		/// <summary>
		/// Stops a second build. release_ clears it, so a create after a release loads the assets
		/// again.
		/// </summary>
		private bool									isCreated_;
		
		private SimUIButton								buttonCopy_;

		private SimUIEquipGearEdit                      equipGearEdit_;
        private SimUIQuestDeckSelect	                questDeckSelect_;

        public SimUIQuestDeckSelect questDeckSelect
        {
            get
            {
                return questDeckSelect_;
            }
        }

        public SimUIButton buttonCopy
        {
            get
            {
                return buttonCopy_;
            }
        }

        /// <summary>
        /// These accessors read equipGearEdit_ directly, so they only work between the end of
        /// cmdCreate phase 1 and release_.
        /// </summary>
        public SimUIButton[] buttonChanges
        {
            get
            {
                return equipGearEdit_.buttonChanges;
            }
        }

        public SimUIButton[] buttonEquipEdits
        {
            get
            {
                return equipGearEdit_.buttonEquipEdits;
            }
        }

        public SimUIButton[] modelButtonEquipEdits
        {
            get
            {
                return equipGearEdit_.modelButtonEquipEdit;
            }
        }

        public SimUIButton buttonStrongEdit
        {
            get
            {
                return equipGearEdit_.buttonStrongEdit;
            }
        }
		
		public override void cmdCreate()
		{
			switch (phase)
			{
				case 0:
					// A repeated create finishes at once without loading again.
					if (isCreated_) {
						Done();
						return;
					}
					isCreated_ = true;
					requests_ = new DRAROTEC.SysResourceRequest[(int)ResourceType.Num];
					for (int i = 0; i < (int)ResourceType.Num; ++i)
					{
						requests_[i] = DRAROTEC.SysResourceLoader.Load(ResourceNames[i], DRAROTEC.SysResourceLoadType.Async);
					}
					phase++;
					break;
					
				case 1:
					for (int i = 0; i < (int)ResourceType.Num; ++i)
					{
						// Returns with the phase unchanged until every request is done; the next
						// call checks again.
						if (!requests_[i].isDone)
						{
							return;
						}
					}
					
					questDeckSelect_ = DRAROTEC.SysUIPanelManager.Instantiate2d(panelId, DRAROTEC.SysUIAnchorType.CenterScale, requests_[(int)ResourceType.QuestDeckSelect].prefab).GetComponent<SimUIQuestDeckSelect>();
					questDeckSelect_.Setup(requests_[(int)ResourceType.CellQuestDeck].prefab, null);

                    equipGearEdit_ =  DRAROTEC.SysUIPanelManager.Instantiate2d(panelId, DRAROTEC.SysUIAnchorType.CenterScale, requests_[(int)ResourceType.EquipGearEdit].prefab).GetComponent<SimUIEquipGearEdit>();
                    equipGearEdit_.buttonStrongEdit.gameObject.SetActive(true);
                    // Dragging on the edit buttons scrolls the deck list instead of stopping at
                    // the button.
                    foreach (GameObject button in equipGearEdit_.goButton)
                    {
						button.GetComponent<UIDragScrollView>().scrollView = questDeckSelect_.scrollView;
                    }
                    foreach (GameObject modelButton in equipGearEdit_.goModelButton)
                    {
						modelButton.GetComponent<UIDragScrollView>().scrollView = questDeckSelect_.scrollView;
                    }
					buttonCopy_ = DRAROTEC.SysUIPanelManager.Instantiate2d(panelId, DRAROTEC.SysUIAnchorType.TopRight, requests_[(int)ResourceType.MenuSubCopy].prefab).GetComponent<SimUIButton>();

					phase++;
					break;
				
				case 2:
					Done();
				break;
			}
		}
		
		public override void cmdRelease()
		{
			release_();
			Done();
		}
		
		protected override void OnDestroy()
		{
			release_();
			base.OnDestroy();
		}
		
		protected void release_()
		{
            // Each part is destroyed and set to null only if present, so a second call, such as
            // OnDestroy after cmdRelease, only resets the flag.
            if (questDeckSelect_ != null)
            {
                Destroy(questDeckSelect_.gameObject);
                questDeckSelect_ = null;
            }

            if (equipGearEdit_ != null)
            {
                Destroy(equipGearEdit_.gameObject);
                equipGearEdit_ = null;
            }

            if (buttonCopy_ != null)
            {
                Destroy(buttonCopy_.gameObject);
                buttonCopy_ = null;
            }

			if (requests_ != null)
			{
				for (int i = 0; i < (int)ResourceType.Num; ++i)
				{
					requests_[i].UnloadAsset();
				}
				requests_ = null;
			}
			
			isCreated_ = false;
		}
	}
}
