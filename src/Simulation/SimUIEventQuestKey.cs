/*
 * Holds the gold and platinum key counts and shows each in its label. Each setter updates the
 * count and its label together, and Setup copies both counts from the event quest list.
 */
using UnityEngine;

namespace Simulation
{
	public class SimUIEventQuestKey : MonoBehaviour
	{
		int goldKey_;		// กุญแจสีทอง.
		int platinaKey_;	// กุญแจแพลทินัม.
		[SerializeField] UILabel _labelGoldKey;			// จำนวนกุญแจทอง.
		[SerializeField] UILabel _labelPlatinaKey;		// จำนวนกุญแจแพลทินัม.

		public int goldKey
		{
			get
			{
				return goldKey_;
			}
			set
			{
				goldKey_ = value;
				_labelGoldKey.text = value.ToString();
			}
		}

		public int platinaKey
		{
			get
			{
				return platinaKey_;
			}
			set
			{
				platinaKey_ = value;
				_labelPlatinaKey.text = value.ToString();
			}
		}

		public void Setup( SimJsonEventQuestList jsonData )
		{
			goldKey = jsonData.goldKey;
			platinaKey = jsonData.platinaKey;
		}
	}
}
