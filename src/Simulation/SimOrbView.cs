/*
 * Builds the orb menu list: a scroll view plus one text cell for each SimOrbCelltype value, each
 * labelled from text data and numbered by its enum index. cmdCreate moves through four phases on
 * separate calls: it loads, instantiates, anchors, then resets the scroll position. isCreated_
 * makes a repeat cmdCreate finish at once until release_ clears it. SimOrbWindow reads the cells
 * through the cells property to lock them and attach click handlers.
 */
using System;
using DRAROTEC;
using System.Collections.Generic;

namespace Simulation
{
	public class SimOrbView: SimPanelView
	{
		enum ResourceType
		{
			ScrollView=0,
			Cell,
			Num
		};
		private string[] ResourceNames = new string[]{"Assets/Sim Assets/Interfaces/Prefabs/Common/SimUIScrollView.prefab",
														"Assets/Sim Assets/Interfaces/Prefabs/Cell/SimCellText.prefab"};
		
		private SysResourceRequest[] requests_ = null;


		/// <summary>
		/// Set on the first cmdCreate and cleared by release_. It keeps a second create from
		/// loading or adding cells twice.
		/// </summary>
		private bool isCreated_ = false;

		private UnityEngine.GameObject goScrollView_ 	= null;

		private SimUIScrollView  scrollView_			= null;

		private List<SimUICellText> cells_ = new List<SimUICellText>();

		#region implemented abstract members of SimViewBase

		public override void cmdCreate ()
		{
			switch (phase) {
			case 0:
				if (isCreated_) {
					Done ();
					return;
				}
				
				isCreated_ = true;
				
				requests_	= new SysResourceRequest[(int)ResourceType.Num];
				for (int i = 0; i < (int)ResourceType.Num; i++) {
					requests_ [i] = SysResourceLoader.Load (ResourceNames [i], SysResourceLoadType.Async);
				}
				++phase;
				break;
				
			case 1:
				for (int i = 0; i < (int)ResourceType.Num; i++) {
					if (!requests_ [i].isDone)
						return;
				}
		
				goScrollView_ 	= SysUIPanelManager.Instantiate2d (panelId, SysUIAnchorType.Center,requests_ [(int)ResourceType.ScrollView].prefab);
				scrollView_ 	= goScrollView_.GetComponent<SimUIScrollView>();

				//オーブ拡張パーツ用のセル
				for (int i=0;i<(int)SimOrbCelltype.Num;++i){
				SimUICellText cell 	= SysUIPanelManager.Instantiate2d (panelId, SysUIAnchorType.Center,requests_ [(int)ResourceType.Cell].prefab).GetComponent<SimUICellText>();

					// The text key is "equip_" plus the lower-case enum name. For example Orb_Box
					// looks up "equip_orb_box", so renaming an enum value changes the key.
					cell.labelText.text 			= SysTextData.GetText("equip_" + ((SimOrbCelltype)i).ToString().ToLower());
					cell.labelNonActiveText.text 	= SysTextData.GetText("equip_" + ((SimOrbCelltype)i).ToString().ToLower());
					cell.labelComingSoonText.text 	= SysTextData.GetText("equip_" + ((SimOrbCelltype)i).ToString().ToLower());
					cell.isIconType 		= false;
					// The icon type is cast from the same index, so SimOrbCellTextIconType values
					// must line up with SimOrbCelltype.
					cell.orbIconType 		= (SimOrbCellTextIconType)i;
					// SimOrbWindow.OnClickCell casts this number back to SimOrbCelltype, so the
					// cell order has to follow the enum order.
					cell.button.buttonNo 	= i;
					scrollView_.AddCell(cell);

					cells_.Add(cell);
				}

				phase++;
				break;

			case 2:
				// Anchoring runs on the call after the cells are added, and the position reset
				// runs on the call after that.
				scrollView_.SetAnchor(SysUIPanelManager.GetPanel(panelId).transform, SimUIScrollView.AnchorType.Normal );
				phase++;
				break;

			case 3:
				scrollView_.ResetPosition();
				Done();
				break;
			}
		}
		public override void cmdShow ()
		{
			SelfCommand (base.cmdShow, args);
			
			Done ();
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
		/// Cells are instantiated on the panel separately from goScrollView_. Only the scroll view
		/// object is destroyed here, and cells_ is emptied.
		/// </summary>
		protected void release_()
		{
			if (goScrollView_ != null) {
				UnityEngine.GameObject.Destroy (goScrollView_);
				goScrollView_ = null;
			}

			cells_.Clear ();
			
			if (requests_ != null) {
				for (int i = 0; i < (int)ResourceType.Num; i++) {
					// Both prefab assets are unloaded, and requests_ is nulled so that a second
					// release_ skips this.
					requests_[i].UnloadAsset();
				}
				requests_ = null;
			}

			// This lets the next cmdCreate rebuild from phase 0.
			isCreated_ = false;
		}

		public List<SimUICellText> cells
		{
			get {
				return cells_;
			}
		}

		public SimUIScrollView scrollView
		{
			get {
				return scrollView_;
			}
		}
	}
}
