/*
 * Every frame, shows the horizontal-margin object when the camera clipping rect is narrower than
 * full width, and the vertical one when it is shorter than full height.
 */
using DRAROTEC;
using UnityEngine;

namespace Simulation
{
	/// <summary>
	/// 画面向けの余白オブジェクトクラス。
	/// 画面の向きによってオブジェクトが表示される.
	/// </summary>
	public class SimUISideDecoration : MonoBehaviour
	{
		/// 水平.
		[SerializeField]
		private GameObject
			_rootHorizontal = null;

		/// 垂直.
		[SerializeField]
		private GameObject
			_rootVertical = null;

		private void Start()
		{
			updateDecoration_();
		}

		private void Update()
		{
			updateDecoration_();
		}

		/// 更新（デコレーション：画面の向きによってオブジェクトが表示される）.
		private void updateDecoration_()
		{
			Rect r = SysCameraClip.ClippingRect;
			
			// 水平オブジェクト.
			if (_rootHorizontal != null) {
				// 0.9999 instead of 1 keeps a full-width rect from toggling on float rounding.
				_rootHorizontal.SetActive(r.width < 0.9999f);
			}
			
			// 垂直オブジェクト.
			if (_rootVertical != null) {
				_rootVertical.SetActive(r.height < 0.9999f);
			}
		}
	}
}
