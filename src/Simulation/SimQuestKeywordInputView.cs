/*
 * Loads a single keyword dialog prefab, instantiates it and sets it up with the input type, lock
 * state and keyword passed to the constructor. cmdShow places the panel and plays the dialog's
 * open animation forward, then waits until it finishes. cmdHide plays the same clip in reverse and
 * waits the same way. release_ destroys the dialog and unloads the prefab, and both cmdRelease and
 * OnDestroy call it.
 */
using DRAROTEC;

namespace Simulation
{
	public class SimQuestKeywordInputView : SimPanelView
	{
		private enum ResourceType
		{
			SimQuestKeywordInputDialog = 0,
			Num
		}

		private SysResourceRequest[]    requests_;
		private SimUIQuestKeywordInputDialog dialog_;
		private SimQuestKeywordInputType inputType_;
		private bool isLocked_;
		private int keyword_;

		public SimQuestKeywordInputView(SimQuestKeywordInputType inputType, bool isLocked, int keyword = 0)
		{
			inputType_ = inputType;
			isLocked_ = isLocked;
			keyword_ = keyword;
		}
		
		public SimUIQuestKeywordInputDialog dialog { get { return dialog_; } }
		
		public override void cmdCreate()
		{
			switch (phase) {
			case 0:
				requests_ = new SysResourceRequest[(int)ResourceType.Num];
				for (int i = 0; i < (int)ResourceType.Num; i++) {
					// The path is built from the enum member's name, giving
					// ".../Quest/SimQuestKeywordInputDialog.prefab", so renaming the member
					// changes which prefab is loaded.
					requests_[i] = SysResourceLoader.Load("Assets/Sim Assets/Interfaces/Prefabs/Quest/" + ((ResourceType)i).ToString() + ".prefab", SysResourceLoadType.Async);
				}
				phase++;
				break;
			case 1:
				for (int i = 0; i < (int)ResourceType.Num; i++) {
					if (!requests_[i].isDone) {
						return;
					}
				}
				dialog_ = SysUIPanelManager.Instantiate2d(panelId, SysUIAnchorType.Center, requests_[(int)ResourceType.SimQuestKeywordInputDialog].prefab).GetComponent<SimUIQuestKeywordInputDialog>();
				dialog_.Setup(inputType_, isLocked_, keyword_);
				Done(null);
				break;
			}
		}

		public override void cmdShow ()
		{
			switch (phase) {
			case 0:
				ShowPanel();

				UIPanel panel = SysUIPanelManager.GetPanel(panelId).panel;
				// Depth 100 and z -1200 are set again on every show.
				panel.depth = 100;
				panel.transform.SetLocalPositionZ(-1200);
				// Anime
				dialog_.gameObject.SetActive(true);
				dialog_.anime.PlayForward("common_window_01");
				phase++;
				break;

			case 1:
				// Phase 1 returns on each call until the clip stops, and only then reports Done.
				if (dialog_.anime.IsAnimating("common_window_01")) {
					return;
				}

				Done(null);

				break;
			}
		}

		public override void cmdHide()
		{
			switch (phase) {
			case 0:
				dialog_.anime.PlayReverse("common_window_01");
				phase++;
				break;
			case 1:
				if (dialog_.anime.IsAnimating("common_window_01")) {
					return;
				}

				Done(null);

				break;
			}
		}
		
		public override void cmdRelease()
		{
			release_();
			Done(null);
		}

		protected override void OnDestroy()
		{
			release_();
			base.OnDestroy ();
		}
		
		protected void release_()
		{
			// The null checks keep a second release_ call from acting again.
			if (dialog_ != null) {
				UnityEngine.GameObject.Destroy(dialog_.gameObject);
				dialog_ = null;
			}
			if(requests_ != null){
				for (int i = 0; i < (int)ResourceType.Num; i++) {
					requests_[i].UnloadAsset();
				}
				requests_ = null;
			}
		}

	}
}
