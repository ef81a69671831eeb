// Stand-in for the UI library's UICenterOnChild: moves its scroll view so a chosen child sits in the middle of the panel.
using UnityEngine;

public class UICenterOnChild : MonoBehaviour
{
	GameObject mCenteredObject;

	public GameObject centeredObject { get { return mCenteredObject; } }

	public void CenterOn(Transform target)
	{
		UIScrollView sv = NGUITools.FindInParents<UIScrollView>(gameObject);
		if (sv == null || target == null || sv.panel == null) return;
		Vector4 cr = sv.panel.finalClipRegion;
		Transform panelTrans = sv.panel.transform;
		Vector3 offset = panelTrans.InverseTransformPoint(target.position) - new Vector3(cr.x, cr.y, 0f);
		if (sv.movement == UIScrollView.Movement.Horizontal) offset.y = 0f;
		if (sv.movement == UIScrollView.Movement.Vertical) offset.x = 0f;
		offset.z = 0f;
		mCenteredObject = target.gameObject;
		sv.MoveRelative(-offset);
	}
}
