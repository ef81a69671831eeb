/*
 * Loads both delivery-window prefabs asynchronously and, once both are ready, instantiates the one
 * that matches the window type into the centre of the dialog panel, exposing it through
 * deliveryWindow. cmdCreate advances through its phases over repeated calls and signals completion
 * with Done. cmdRelease and OnDestroy both destroy the instantiated window.
 */
using System;
using UnityEngine;
using DRAROTEC;

namespace Simulation {
public class SimDeliveryDialogView : SimPanelView
{
	/// <summary>
	/// Indexed by ResourceType, so the order of these paths must match the order of that enum.
	/// </summary>
	readonly string[] ResourceNames = new string[]
	{
		"Assets/Sim Assets/Interfaces/Prefabs/Equip/Delivery/SimGearDeliveryWindow.prefab",
		"Assets/Sim Assets/Interfaces/Prefabs/Equip/Delivery/SimGearDeliveryWindowRare.prefab",
	};

	/// <summary>
	/// 送却ウィンドウタイプ
	/// </summary>
	public enum WindowType
	{
		Normal,
		Rare,

		Num
	}

	/// <summary>
	/// リソース一覧.
	/// </summary>
	enum ResourceType
	{
		DeliveryWindow,
		DeliveryWindowRare,

		Num
	}

	/// <summary>
	/// One async load per ResourceType entry, created in phase 0 of cmdCreate and polled in phase
	/// 1.
	/// </summary>
	SysResourceRequest[] requests_;

	private SimUIDeliveryWindow deliveryWindow_;
	private SimDeliveryDialogView.WindowType windowType_;

	public SimUIDeliveryWindow deliveryWindow { get { return deliveryWindow_; } }

	public SimDeliveryDialogView ( WindowType type = WindowType.Normal )
	{
		windowType_ = type;
	}

	/// <summary>
	/// ダイアログ生成.
	/// </summary>
	public override void cmdCreate ()
	{
		switch ( phase ) {
			case 0:
				// Both prefabs are requested whatever the window type is; phase 1 instantiates
				// only one of them.
				requests_ = new SysResourceRequest[(int)ResourceType.Num];
	
				for ( ResourceType i = 0 ; i < ResourceType.Num ; ++i ) {
					requests_[(int)i] = SysResourceLoader.Load ( ResourceNames[ ( int )i ] , SysResourceLoadType.Async );
				}
				++phase;
				break;

			case 1:
				// Returning early leaves phase at 1, so the next call checks the loads again until
				// every one is done.
				for ( ResourceType i = 0 ; i < ResourceType.Num ; ++i ) {
					if ( !requests_[(int)i].isDone )
						return;
				}

				// ダイアログ作成(装備送却)
				if ( windowType_ == WindowType.Normal ) {
					SimUIDeliveryWindow window = SysUIPanelManager.Instantiate2d ( SysUIPanelId.Dialog , SysUIAnchorType.Center , requests_[ ( int )ResourceType.DeliveryWindow].prefab ).GetComponent<SimUIDeliveryWindow> ( );
					deliveryWindow_ = window;
					deliveryWindow_.Setup ( DeliveryWindowType.Gear );
				} else {
					SimUIDeliveryWindow window = SysUIPanelManager.Instantiate2d ( SysUIPanelId.Dialog , SysUIAnchorType.Center , requests_[ ( int )ResourceType.DeliveryWindowRare].prefab ).GetComponent<SimUIDeliveryWindow> ( );
					deliveryWindow_ = window;
					deliveryWindow_.Setup ( DeliveryWindowType.Gear );
				}

				Done ( null );
				break;
		}
	}

	/// <summary>
	/// ダイアログ破棄.
	/// </summary>
	public override void cmdRelease ()
	{
		release_ ();
		Done ( null );
	}

	protected override void OnDestroy ()
	{
		release_ ();
		base.OnDestroy ();
	}

	/// <summary>
	/// リソース解放.
	/// </summary>
	protected void release_ ()
	{
		// The null check and reset let both cmdRelease and OnDestroy call this without destroying
		// the same object twice.
		if ( deliveryWindow_ != null ) {
			UnityEngine.Object.Destroy ( deliveryWindow_.gameObject );
			deliveryWindow_ = null;
		} 
	}
}

}
