/*
 * Converts a panel id to a UI layer id offset from Type0, and a layer id to a single-bit mask by
 * shifting 1 left, so layer 3 yields mask 8.
 */
namespace DRAROTEC {
	public class SysLayerUtil {

		public static SysUILayerId LayerIdFromPanelId ( SysUIPanelId panelId ) {
			return (SysUILayerId)((int)SysUILayerId.Type0 + (int)panelId);
		}

		public static SysUILayerMask LayerMaskFromLayerId ( SysUILayerId layerId ) {
			return (SysUILayerMask)(1 << (int)layerId);
		}

		public static SysUILayerMask LayerMaskFromPanelId ( SysUIPanelId panelId ) {
			return LayerMaskFromLayerId ( LayerIdFromPanelId ( panelId ) );
		}
	}
}
