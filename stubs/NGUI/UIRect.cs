// Stand-in for the UI library's UIRect: the base of widgets and panels, with alpha and anchors.
using UnityEngine;

public abstract class UIRect : MonoBehaviour
{
	// One side's anchor: the target it follows and the offset from it.
	public class AnchorPoint
	{
		public Transform target;
		public float relative = 0f;
		public int absolute = 0;

		public AnchorPoint() { }
		public AnchorPoint(float relative) { this.relative = relative; }

		public void Set(Transform target, float relative, float absolute)
		{
			this.target = target;
			this.relative = relative;
			this.absolute = Mathf.FloorToInt(absolute + 0.5f);
		}
	}

	public AnchorPoint leftAnchor = new AnchorPoint();
	public AnchorPoint rightAnchor = new AnchorPoint(1f);
	public AnchorPoint bottomAnchor = new AnchorPoint();
	public AnchorPoint topAnchor = new AnchorPoint(1f);

	public abstract float alpha { get; set; }

	// Anchors all four sides to the target's edges.
	public void SetAnchor(Transform t)
	{
		leftAnchor.Set(t, 0f, 0f);
		rightAnchor.Set(t, 1f, 0f);
		bottomAnchor.Set(t, 0f, 0f);
		topAnchor.Set(t, 1f, 0f);
	}

	protected virtual void Start() { }

	protected void Update() { OnUpdate(); }

	protected virtual void OnUpdate() { }

	protected virtual void OnDisable() { }
}
