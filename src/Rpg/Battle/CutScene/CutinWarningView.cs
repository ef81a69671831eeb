/*
 * Drives a warning cut-in panel: Create instantiates its prefab centred on the main UI panel, the
 * string properties write into its labels, and Play restarts its Animation while IsPlaying reports
 * progress. A separate skip button can be created at the top-left of the panel. The button is not
 * a child of this object, so OnDestroy destroys it explicitly.
 */
using UnityEngine;

namespace Rpg.Battle.CutScene
{
	/// <summary>
	/// ハンターカットイン警告表示
	/// </summary>
	[RequireComponent(typeof(Animation))]
	public class CutinWarningView : MonoBehaviour
	{
		/// <summary>
		/// Label references come from the prefab, and each setter skips a label that is not
		/// assigned.
		/// </summary>
		[SerializeField]
		private UILabel dispName;
		[SerializeField]
		private UILabel dispClass;
		[SerializeField]
		private UILabel dispFamily;
		[SerializeField]
		private UILabel dispHeight;
		[SerializeField]
		private UILabel dispWeight;
		private UnityEngine.Animation	anim;

		private Simulation.SimUIButton skipButton;
		/// <summary>
		/// Set only by CreateSkipButton, so the SkipButton setter does nothing before that call.
		/// </summary>
		private UILabel dispSkipButton;

		/// <summary>
		/// 名称表示
		/// </summary>
		public string Name
		{
			set
			{
				if (this.dispName != null) {
					this.dispName.text = value;
				}
			}
		}

		/// <summary>
		/// 種族表示
		/// </summary>
		public string Class
		{
			set
			{
				if (this.dispClass != null) {
					this.dispClass.text = value;
				}
			}
		}

		/// <summary>
		/// 大系表示
		/// </summary>
		public string Family
		{
			set
			{
				if (this.dispFamily != null) {
					this.dispFamily.text = value;
				}
			}
		}

		/// <summary>
		/// 全長表示
		/// </summary>
		public string Length
		{
			set
			{
				if (this.dispHeight != null) {
					this.dispHeight.text = value;
				}
			}
		}

		/// <summary>
		/// 重量表示
		/// </summary>
		public string Weight
		{
			set
			{
				if (this.dispWeight != null) {
					this.dispWeight.text = value;
				}
			}
		}

		/// <summary>
		/// スキップボタン表示
		/// </summary>
		public string SkipButton
		{
			set
			{
				if (this.dispSkipButton != null) {
					this.dispSkipButton.text = value;
				}
			}
		}

		/// <summary>
		/// 再生中判定
		/// </summary>
		public bool IsPlaying
		{
			get
			{
				// Reports false when Awake has not run or found no Animation.
				return (this.anim != null) ? this.anim.isPlaying : false;
			}
		}

		/// <summary>
		/// 起動時に呼び出される
		/// </summary>
		private void Awake()
		{
			this.anim = this.GetComponent<Animation>();
		}

		/// <summary>
		/// 破棄時に呼び出される
		/// </summary>
		private void OnDestroy()
		{
			if (this.skipButton != null) {
				UnityEngine.GameObject.Destroy(this.skipButton.gameObject);
				this.skipButton = null;
			}
		}

		/// <summary>
		/// 再生
		/// </summary>
		public void Play()
		{
			// Rewind returns the clip to its start, so calling Play again restarts the cut-in
			// instead of continuing it.
			this.anim.Rewind();
			this.anim.Play();
		}

		/// <summary>
		/// スキップボタン生成
		/// </summary>
		/// <param name="onSkip">スキップコールバック</param>
		public void CreateSkipButton(System.Action onSkip)
		{
			string path = Data.BattleResources.CommonModelPath("SkipButton");
			var prefab = DRAROTEC.SysResourceLoader.Load(path, DRAROTEC.SysResourceLoadType.Async).prefab;
			// When the prefab is missing, no button is made and the callback is never wired.
			if (prefab != null) {
				var obj = DRAROTEC.SysUIPanelManager.Instantiate2d(DRAROTEC.SysUIPanelId.Main, DRAROTEC.SysUIAnchorType.TopLeft, prefab);
				this.skipButton = obj.GetComponent<Simulation.SimUIButton>();
				if (this.skipButton != null) {
					// The button number passed to the handler is ignored, and a null onSkip makes
					// clicks do nothing.
					this.skipButton.onClick += (buttonNo) => {
						if (onSkip != null) {
							onSkip();
						}
					};
				}
				// Uses the first UILabel under the button as its caption.
				this.dispSkipButton = obj.GetComponentInChildren<UILabel>();
			}
		}

		/// <summary>
		/// カットイン警告表示生成
		/// </summary>
		/// <returns>
		/// 生成されたカットイン警告表示のUnity情報
		/// </returns>
		public static CutinWarningView Create()
		{
			CutinWarningView result = null;

			string path = Data.BattleResources.CommonModelPath("CutinWarning");
			var prefab = DRAROTEC.SysResourceLoader.Load(path, DRAROTEC.SysResourceLoadType.Async).prefab;
			// Returns null when the prefab is missing or has no CutinWarningView component.
			if (prefab != null) {
				var obj = DRAROTEC.SysUIPanelManager.Instantiate2d(DRAROTEC.SysUIPanelId.Main, DRAROTEC.SysUIAnchorType.Center, prefab);
				result = obj.GetComponent<CutinWarningView>();
			}
			return result;
		}
	}
}
