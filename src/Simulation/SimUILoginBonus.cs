/*
 * Holds the inspector-wired widgets of the login bonus panel behind write-only label setters and
 * getters for anchors, animation and the total-bonus group. SimLoginBonusView places reward cells
 * under posCell and posBonusCell, and SimLoginBonusWindow fills the labels.
 */
using UnityEngine;

namespace Simulation
{
	/// <summary>
	/// ログインボーナスUI.
	/// </summary>
	public class SimUILoginBonus : MonoBehaviour
	{
		[SerializeField] UILabel _labelBonusDate;
		[SerializeField] UILabel[] _labelLoginDate = new UILabel[2];
		/// <summary>
		/// The length of this array caps how many reward cells the view creates.
		/// </summary>
		[SerializeField] Transform[] _transCell = new Transform[15];
		[SerializeField] Transform _transBonusCell;
		[SerializeField] Animation _animeOpen;
		[SerializeField] UILabel[] _labelTotalLoginDate = new UILabel[4];
		[SerializeField] GameObject _goTotalBonus;

		#region プロパティ
		/// <summary>
		/// Writes the same string to both labels.
		/// </summary>
		public string strLoginDate { set { _labelLoginDate[0].text = _labelLoginDate[1].text = value; } }
		public Transform[] posCell { get { return _transCell; } }
		/// <summary>
		/// Copies one string into every total-days label.
		/// </summary>
		public string strLoginTotal { set { for (int i = 0; i < _labelTotalLoginDate.Length; i++) { _labelTotalLoginDate[i].text = value; } } }
		public int numBonusDate { set { _labelBonusDate.text = value.ToString(); } }
		public Transform posBonusCell { get { return _transBonusCell; } }
		public Animation animeOpen { get { return _animeOpen; } }
		public GameObject totalBonus { get { return _goTotalBonus; } }
		#endregion
	}
}
