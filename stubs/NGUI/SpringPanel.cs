// Stand-in for the UI library's SpringPanel: eases a scroll view's content toward a target position each frame.
using UnityEngine;

public class SpringPanel : MonoBehaviour
{
	public Vector3 target = Vector3.zero;
	public float strength = 10f;

	protected void Update()
	{
		UIScrollView sv = GetComponent<UIScrollView>();
		Vector3 before = transform.localPosition;
		Vector3 after = Vector3.Lerp(before, target, Mathf.Clamp01(strength * Time.deltaTime));
		if ((after - target).sqrMagnitude < 0.01f)
		{
			after = target;
			enabled = false;
		}
		if (sv != null) sv.MoveRelative(after - before);
		else transform.localPosition = after;
	}
}
