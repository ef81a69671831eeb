/*
 * Groups the download screen's button, its caption label, the progress label and the progress
 * slider; the download window reads them through its view to show scan, progress, pause and
 * finished states, and the properties return the same serialized fields.
 */
using UnityEngine;

namespace Simulation
{
	/// <summary>
	/// パネル部品：ダウンロード
	/// </summary>
	public class SimUIOptionDownload : MonoBehaviour
	{
		[SerializeField]
		public SimUIButton _button;
		public SimUIButton button
		{
			get { return _button; }
		}

		[SerializeField]
		public UILabel _labelButton;
		public UILabel labelButton
		{
			get { return _labelButton; }
		}

		[SerializeField]
		public UILabel _labelProgress;
		public UILabel labelProgress
		{
			get { return _labelProgress; }
		}

		[SerializeField]
		public UISlider _slider;
		public UISlider slider
		{
			get { return _slider; }
		}
	}
}
