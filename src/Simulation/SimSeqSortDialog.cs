/*
 * Shows a sort dialog loaded from a prefab chosen by dialog type. cmdEntry runs in phases: load,
 * instantiate and play in, enable the buttons, track choices until OK, play out, then release.
 * Every change of rule or attributes while the dialog is open fires onSortChange at once, not only
 * when it closes. The constructor pushes a raycast priority for the dialog panel's layer and
 * OnDestroy pops the same layer, so the two stay paired.
 */
using System;
using UnityEngine;
using DRAROTEC;

namespace Simulation
{
	/// <summary>
	/// ソートダイアログ
	/// </summary>
	public class SimSeqSortDialog : SysSequenceBase
	{
		public event Action<SimSortRule, SimSortAttribute> onSortChange;
		
		private SimSortRule		sortRule_;
		public SimSortRule		sortRule		{ get { return sortRule_; } }
		
		private SimSortAttribute	sortAttributes_;
		public SimSortAttribute		sortAttributes	{ get { return sortAttributes_; } }
		
		private SimSortDialogType	dialogType_;

		/// <summary>
		/// The shared Dialog panel is never destroyed here; only the object instantiated into it
		/// is.
		/// </summary>
		private SysUIPanelId		panelId_		= SysUIPanelId.Dialog;
		private SysResourceRequest	request_;
		private GameObject			goDialog_;
		private SimUISortDialog		dialog_;

		public SimSeqSortDialog(SimSortRule sortRule, SimSortAttribute sortAttributes, SimSortDialogType dialogType)
		{
			sortRule_		= sortRule;
			sortAttributes_	= sortAttributes;
			dialogType_		= dialogType;
			SysUIPanelManager.PushRaycastPriority(SysLayerUtil.LayerIdFromPanelId(panelId_));
		}

		protected override void OnDestroy()
		{
			release_();
			SysUIPanelManager.PopRaycastPriority(SysLayerUtil.LayerIdFromPanelId(panelId_));
			base.OnDestroy();
		}

		protected override void cmdEntry()
		{
			switch(phase)
			{
			case 0:
				request_ = SysResourceLoader.Load(getDialogName_(dialogType_), SysResourceLoadType.Async);
				++phase;
				break;
			case 1:
				if(false == request_.isDone) break;
				goDialog_ = SysUIPanelManager.Instantiate2d(panelId_, SysUIAnchorType.Center, request_.prefab);
				dialog_ = goDialog_.GetComponent<SimUISortDialog>();
				dialog_.sortRule = sortRule_;
				dialog_.sortAttributes = sortAttributes_;
				SysUIUtil.PlayForward(dialog_.anime);
				++phase;
				break;
			case 2:
				if(dialog_.anime.isPlaying) return;
				// Buttons are attached only after the opening animation, so presses made during it
				// have no effect.
				dialog_.BeginAcceptButtonPress();
				++phase;
				break;
			case 3:
				// Checked on every call: the dialog's values are copied back and the event is
				// raised only when they differ.
				if(sortRule_ != dialog_.sortRule || sortAttributes_ != dialog_.sortAttributes) {
					sortRule_		= dialog_.sortRule;
					sortAttributes_	= dialog_.sortAttributes;
					if(onSortChange != null) {
						onSortChange(sortRule_, sortAttributes_);
					}
				}
				if(false == dialog_.isDone) break;
				dialog_.EndAcceptButtonPress();
				SysUIUtil.PlayReverse(dialog_.anime);
				++phase;
				break;
			case 4:
				if(dialog_.anime.isPlaying) return;
				// Released before Done, so the release_ in OnDestroy then finds nothing left to
				// free.
				release_();
				Done(null);
				break;
			}
		}
		
		private void release_()
		{
			if(goDialog_ != null) {
				GameObject.Destroy(goDialog_);
				goDialog_ = null;
			}
			dialog_ = null;
			if(request_ != null) {
				request_.UnloadAsset();
				request_ = null;
			}
		}

		private string getDialogName_(SimSortDialogType dialogType)
		{
			// For example, a type named X loads ".../SimSortWindowX.prefab", so each type needs a
			// matching prefab.
			return	"Assets/Sim Assets/Interfaces/Prefabs/Sort/SimSortWindow"
			+		dialogType.ToString()
			+		".prefab";
		}
	}
}
