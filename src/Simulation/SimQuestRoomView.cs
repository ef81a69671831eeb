/*
 * Builds the quest-room panel: loads the room, reload, start and cancel prefabs asynchronously,
 * instantiates them once all four have loaded, and exposes them for a window to configure and
 * hook. The reload button starts hidden and the start button starts disabled. release_ destroys
 * each instantiated object and clears its field; it is called from both cmdRelease and OnDestroy.
 */
using UnityEngine;
using DRAROTEC;

namespace Simulation
{
	public class SimQuestRoomView : SimPanelView
	{
		/// <summary>
		/// Each value's position must match its path in ResourceNames; Num sizes requests_.
		/// </summary>
		private enum ResourceType
		{
			QuestRoom,
			ButtonReload,
			ButtonStart,
			ButtonCancel,


			Num
		}
		
		private string[] ResourceNames = new string[] {
			"Assets/Sim Assets/Interfaces/Prefabs/Quest/SimQuestRoom.prefab",
			"Assets/Sim Assets/Interfaces/Prefabs/Quest/SimMenuSubReload.prefab",
			"Assets/Sim Assets/Interfaces/Prefabs/Quest/SimQuestButtonStart.prefab",
			"Assets/Sim Assets/Interfaces/Prefabs/Quest/SimQuestButtonCancel.prefab",
		};

		private SysResourceRequest[]						requests_;
		private SimUIQuestRoom								questRoom_;
		private SimUIButton									buttonReload_;
		private SimUIButton									buttonStart_;
		private SimUIButton									buttonCancel_;

		public SimUIQuestRoom questRoom { get { return questRoom_; } }
		public SimUIButton buttonReload { get { return buttonReload_; } }
		public SimUIButton buttonStart { get { return buttonStart_; } }
		public SimUIButton buttonCancel { get { return buttonCancel_; } }

		/// <summary>
		/// Valid only after cmdCreate has finished, since questRoom_ is null before then.
		/// </summary>
		public void SetupQuestLimitation(SimJsonQuestQualifyData jsonData)
		{
			questRoom_.SetupQuestLimitation(jsonData);
		}

		public override void cmdCreate()
		{
			switch (phase) {
			case 0:
				requests_ = new SysResourceRequest[(int)ResourceType.Num];
				for (int i = 0; i < (int)ResourceType.Num; ++i) {
					requests_[i] = SysResourceLoader.Load(ResourceNames[i], SysResourceLoadType.Async);
				}
				++phase;
				break;
			case 1:
				for (int i = 0; i < (int)ResourceType.Num; ++i) {
					// Waits until every prefab has loaded before anything is instantiated.
					if (requests_[i].isDone == false) {
						return;
					}
				}
		
				//一覧
				questRoom_ = SysUIPanelManager.Instantiate2d(panelId, SysUIAnchorType.CenterScale, requests_[(int)ResourceType.QuestRoom].prefab).GetComponent<SimUIQuestRoom>();
				// Setup runs here so the room's members are ready before the window reads
				// questRoom.members.
				questRoom_.Setup();
				
				//ボタン
				buttonReload_ = SysUIPanelManager.Instantiate2d(panelId, SysUIAnchorType.TopRight, requests_[(int)ResourceType.ButtonReload].prefab).GetComponent<SimUIButton>();
				// Hidden and disabled initial states; the owning window decides later what to
				// show.
				buttonReload_.isDisplay = false;
				buttonStart_ = SysUIPanelManager.Instantiate2d(panelId, SysUIAnchorType.CenterScale, requests_[(int)ResourceType.ButtonStart].prefab).GetComponent<SimUIButton>();
				buttonStart_.isEnable = false;
				buttonCancel_ = SysUIPanelManager.Instantiate2d(panelId, SysUIAnchorType.CenterScale, requests_[(int)ResourceType.ButtonCancel].prefab).GetComponent<SimUIButton>();
				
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
			// Each object is destroyed only if present and its field is then nulled, so a second
			// release does nothing.
			if (questRoom_ != null) {
				UnityEngine.Object.Destroy(questRoom_.gameObject);
				questRoom_ = null;
			}
			if (buttonReload_ != null) {
				UnityEngine.Object.Destroy(buttonReload_.gameObject);
				buttonReload_ = null;
			}
			if (buttonStart_ != null) {
				UnityEngine.Object.Destroy(buttonStart_.gameObject);
				buttonStart_ = null;
			}
			if (buttonCancel_ != null) {
				UnityEngine.Object.Destroy(buttonCancel_.gameObject);
				buttonCancel_ = null;
			}
		}
	}
}
