/*
 * A view that owns one UI panel. The constructor creates the panel through SysUIPanelManager, the
 * panel property looks it up by id on each access, and OnDestroy releases it. cmdShow makes the
 * panel visible and then waits for a show animation, cmdHide only waits for a hide animation, and
 * both call Done afterwards. The animation direction comes from args[0] when it is a
 * SimWindowChangeType.
 */
using DRAROTEC;

namespace Simulation
{
	// 専用パネルを持つビュー

	public class SimPanelView : SimViewBase
	{
		// 表示／非表示の引数 (args[0] の SimWindowChangeType)
		protected enum ArgType
		{
			Forward = SimWindowChangeType.Open,
			Reverse = SimWindowChangeType.Close,
		}

		// パネルID
		private SysUIPanelId panelId_;

		public SysUIPanelId panelId
		{
			get { return panelId_; }
		}

		// パネル
		public UIPanel panel
		{
			get { return SysUIPanelManager.GetPanel(panelId_).panel; }
		}

		// コンストラクタ
		public SimPanelView() : base()
		{
			// The panel starts hidden; cmdShow or ShowPanel makes it visible.
			panelId_ = SysUIPanelManager.CreatePanel(false, GetType().Name);
		}

		// パネルを表示
		protected void ShowPanel()
		{
			panel.enabled = true;
			panel.alpha = 1.0f;
		}

		// 描画順
		protected void SetDepth(int depth)
		{
			panel.depth = depth;
		}

		// オブジェクトの破棄 (引数なしの Destroy はこのビュー自身の終了)
		protected static void Destroy(UnityEngine.Object obj)
		{
			UnityEngine.Object.Destroy(obj);
		}

		// 表示
		public override void cmdShow()
		{
			// The panel is enabled and made opaque before the animation starts, so the show
			// animation plays on a visible panel.
			ShowPanel();
			WaitSequence(new SimSeqWindowAnimation(panelId_, SimWindowAnimationType.Show, direction_()));
			Done();
		}
		// 非表示
		public override void cmdHide()
		{
			// Only animates; the panel is not disabled here.
			WaitSequence(new SimSeqWindowAnimation(panelId_, SimWindowAnimationType.Hide, direction_()));
			Done();
		}

		// 途中終了
		protected override void OnDestroy()
		{
			if (panelId_ != SysUIPanelId.None)
			{
				// Resetting the id to None makes a second OnDestroy skip the release.
				SysUIPanelManager.DestroyPanel(panelId_); panelId_ = SysUIPanelId.None;
			}
			base.OnDestroy();
		}

		// 遷移の向き
		private SimWindowAnimationDirection direction_()
		{
			// Falls back to Center when args is empty or args[0] is of another type; Open and
			// Close, the ArgType values, also land on Center.
			var changeType = (args.Length > 0 && args[0] is SimWindowChangeType) ? (SimWindowChangeType)args[0] : SimWindowChangeType.None;
			switch (changeType)
			{
			case SimWindowChangeType.Next: return SimWindowAnimationDirection.Next;
			case SimWindowChangeType.Back: return SimWindowAnimationDirection.Back;
			default: return SimWindowAnimationDirection.Center;
			}
		}
	}
}
