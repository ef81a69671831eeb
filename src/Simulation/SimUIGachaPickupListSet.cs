/*
 * Shows a featured four-piece gear set when the feature's cell is 1, and hides itself otherwise or
 * on null. It writes the set's stats, then places one pooled gear icon on each slot transform in
 * head, armor, gauntlet, weapon order. gearDatas and icons share that order, index for index.
 * Icons are returned to the pool before each rebuild and when the object is destroyed.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Simulation
{
	public class SimUIGachaPickupListSet : MonoBehaviour
	{
		[SerializeField]
		private Transform[] _trsIcons;
		[SerializeField]
		private UILabel _attack;
		[SerializeField]
		private UILabel _hp;
		[SerializeField]
		private UILabel _totalPower;

		private List<SimUIGearIcon> _icons = new List<SimUIGearIcon>();
		private List<SimJsonGearData> _gearDatas = new List<SimJsonGearData>();

		public List<SimUIGearIcon> icons
		{
			get
			{
				return _icons;
			}
		}

		public List<SimJsonGearData> gearDatas
		{
			get
			{
				return _gearDatas;
			}
		}

		public void Setup(SimJsonGachaFeatureData featureData)
		{
			if(featureData == null || featureData.cell != 1)
			{
				gameObject.SetActive(false);
				return;
			}

			gameObject.SetActive(true);

			_attack.text = featureData.power.ToString();
			_hp.text = featureData.hp.ToString();
            _totalPower.text = featureData.totalPower.ToString();

			// Earlier icons are released to the pool before the new set is built.
			release_();
			_gearDatas.Clear();

			_gearDatas.Add(featureData.head);
			_gearDatas.Add(featureData.armor);
			_gearDatas.Add(featureData.gauntlet);
			_gearDatas.Add(featureData.weapon);

			// Needs at least four slot transforms; because release_ emptied _icons, the icon added
			// in pass i sits at index i and matches _gearDatas[i].
			for(int i=0; i<4; ++i)
			{
				_icons.Add(SimObjectPool.CreateGearIcon(_trsIcons[i]));
				_icons[i].Setup(_gearDatas[i], false);
			}
		}

		/// <summary>
		/// Slots are nulled as they are released and the list is then cleared, so a second call
		/// releases nothing.
		/// </summary>
		private void release_()
		{
			for(int i=0; i<_icons.Count; ++i)
			{
				if(_icons[i] != null)
				{
					SimObjectPool.ReleaseGearIcon(_icons[i]);
					_icons[i] = null;
				}
			}

			_icons.Clear();
		}

		private void OnDestroy()
		{
			release_();
		}
	}
}
