/*
 * Loads the deck selector, deck cell, OK button and equip-change button prefabs asynchronously,
 * then places them on this panel once all four are loaded. Phase 1 of cmdCreate returns early
 * until every request is done, so nothing is instantiated from a partly loaded set. The selector
 * is set up with the cell prefab and the helper given to the constructor. The properties expose
 * the created widgets and the selected deck. release_ destroys whichever widgets exist and runs
 * from both cmdRelease and OnDestroy.
 */
using UnityEngine;
using DRAROTEC;

namespace Simulation
{
	public class SimQuestDeckSelectView : SimPanelView
	{
		enum ResourceType
		{
			QuestDeckSelect,
			CellQuestDeck,
            QuestButtonOK,
            QuestButtonEquipChange,
			Num,
		}

		/// <summary>
		/// Paths are indexed by ResourceType, so their order must match the enum; Num sizes both
		/// this array and requests_.
		/// </summary>
		string[] ResourceNames = new string[(int)ResourceType.Num]
		{
			"Assets/Sim Assets/Interfaces/Prefabs/Quest/SimQuestDeckSelect.prefab",
			"Assets/Sim Assets/Interfaces/Prefabs/Quest/SimCellQuestDeck.prefab",
            "Assets/Sim Assets/Interfaces/Prefabs/Quest/SimQuestButtonOK.prefab",
            "Assets/Sim Assets/Interfaces/Prefabs/Quest/SimQuestButtonEquipChange.prefab",
		};

		SysResourceRequest[] requests_ = null;

		SimUIQuestDeckSelect	questDeckSelect_  = null;
        SimUIButton				questButtonOK_ = null;
        SimUIButton				questButtonChangeEquip_ = null;

		//---
		SimJsonPlayerData helper_ = null;

		public SimQuestDeckSelectView(SimJsonPlayerData helper)
		{
			helper_ = helper;
		}

		//---
		public SimUIButton questButtonOK
		{
			get { return questButtonOK_; }
		}
        public SimUIButton questButtonChangeEquip
        {
            get { return questButtonChangeEquip_; }
        }

		public int deckId
		{
			// Valid only between cmdCreate creating the selector and release_ destroying it.
			get { return questDeckSelect_.deckId; }
		}

		public SimUIQuestDeckSelect questDeckSelect
		{
			get { return questDeckSelect_; }
		}

		public void SetupQuestLimitation(SimJsonQuestQualifyData jsonData)
		{
			questDeckSelect_.SetupQuestLimitation(jsonData);
		}

		//---
		public override void cmdCreate()
		{
			switch (phase)
			{
			case 0:
				requests_ = new SysResourceRequest[(int)ResourceType.Num];
				for(int i=0; i<(int)ResourceType.Num; i++)
				{
					requests_[i] = SysResourceLoader.Load(ResourceNames[i], SysResourceLoadType.Async);
				}

				phase++; break;

			case 1:
				for (int i = 0; i < (int)ResourceType.Num; i++)
				{
					if (!requests_[i].isDone) return;
				}

				questDeckSelect_ = SysUIPanelManager.Instantiate2d(panelId, SysUIAnchorType.CenterScale, requests_[(int)ResourceType.QuestDeckSelect].prefab).GetComponent<SimUIQuestDeckSelect>();
				// Each widget is moved 30 units down from its anchored position.
				questDeckSelect_.transform.SetLocalPositionY(-30.0f);
				questDeckSelect_.Setup(requests_[(int)ResourceType.CellQuestDeck].prefab, helper_);

                questButtonOK_ = SysUIPanelManager.Instantiate2d(panelId, SysUIAnchorType.CenterScale, requests_[(int)ResourceType.QuestButtonOK].prefab).GetComponent<SimUIButton>();
                questButtonOK_.transform.SetLocalPositionY(-30.0f);

                questButtonChangeEquip_ = SysUIPanelManager.Instantiate2d(panelId, SysUIAnchorType.CenterScale, requests_[(int)ResourceType.QuestButtonEquipChange].prefab).GetComponent<SimUIButton>();
                questButtonChangeEquip_.transform.SetLocalPositionY(-30.0f);

				Done(null);
				break;
			}
		}

		//---
		public override void cmdRelease()
		{
			release_();

			Done (null);
		}

		//---
		protected override void OnDestroy()
		{
			release_ ();

			base.OnDestroy ();
		}

		//---
		protected void release_()
		{
			// Each widget is null-checked and nulled after being destroyed, so a call from
			// OnDestroy after cmdRelease does nothing more.
			if (questDeckSelect_ != null)
			{
				GameObject.Destroy(questDeckSelect_.gameObject);
				questDeckSelect_ = null;
			}
			if (questButtonOK_ != null)
			{
				GameObject.Destroy(questButtonOK_.gameObject);
				questButtonOK_ = null;
			}
			if (questButtonChangeEquip_ != null)
			{
				GameObject.Destroy(questButtonChangeEquip_.gameObject);
				questButtonChangeEquip_ = null;
			}
		}
	}
}
