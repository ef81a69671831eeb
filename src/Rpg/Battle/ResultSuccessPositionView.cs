/*
 * Reparents a hunter's model under one of several drop slots and sets its offset, facing, scale,
 * layer and outline so it displays on the victory screen.
 */
using UnityEngine;

namespace Rpg.Battle
{
	public class ResultSuccessPositionView : MonoBehaviour
	{
		[SerializeField]  private Transform[]	placeHolders		= null;		// ドロップ先
		[SerializeField]  private float			hunterScale			= 15f;		// ハンターモデルの表示サイズ
		[SerializeField]  private float			heightOffset		= -8f;		// 高さオフセット
		[SerializeField]  private float			outlineWidth		= 0.0002f;	// 3Dモデルの枠線の太さ

		public void PlaceHunter( int index, HunterView view )
		{
			// An index outside the slots is ignored, and the hunter stays where it was.
			if( index < 0 || index >= placeHolders.Length ) return;
			var place				= placeHolders[ index ];

			var trans				= view.CachedTrans;
			trans.parent			= place;
			// With the default values the offset is 15 × -8 = -120 units along the slot's Y axis,
			// so the drop grows with the scale.
			trans.localPosition		= Vector3.up * hunterScale * heightOffset;
			trans.localRotation		= Quaternion.AngleAxis( 90f, Vector3.up );
			trans.localScale		= Vector3.one * hunterScale;

			// Moves the model and all its children into this view's layer so they render with this
			// UI.
			NGUITools.SetChildLayer( trans, gameObject.layer );

			view.SetOutlineWidth( outlineWidth );
		}
	}
}
