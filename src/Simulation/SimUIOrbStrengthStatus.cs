/*
 * Fills the orb strengthening status panel. Setup stores the orb and writes its name into one
 * label. It writes the current and next level numbers and their descriptions into two-element
 * label arrays, with index 0 for the current level and 1 for the next. It then instantiates an orb
 * icon prefab under iconRoot_ and shows it one level above the orb's.
 */
using UnityEngine;
using DRAROTEC;

namespace Simulation {
	public class SimUIOrbStrengthStatus : MonoBehaviour {

		private SimJsonOrbData _orbData;

		private SimUIOrbIcon _orbIcon;
		public SimUIOrbIcon orbIcon {
			get {
				return _orbIcon;
			}
		}
	  
		[SerializeField] private Transform iconRoot_;
		 [SerializeField] private UILabel   nameLabel_;
		[SerializeField] private UILabel[] levelLabel_;
		[SerializeField] private UILabel[] detailLabel_;


		public void Setup(SimJsonOrbData orbData) {
			this._orbData = orbData;

			// 次のレベルデータ取得
			SimJsonOrbLevelBaseData nextLevelData = SimBaseDataUtil.GetLevelBaseData(SimBaseDataUtil.GetBaseData(this._orbData), this._orbData.level + 1);

			// 各ラベルセット
			this.nameLabel_.text			= SimBaseDataUtil.GetBaseData(orbData).name;
			this.levelLabel_[0].text		= SysTextData.GetText("profile_level") + " " + SimBaseDataUtil.GetLevelBaseData(orbData).level;
			this.levelLabel_[1].text		= SysTextData.GetText("profile_level") + " " + nextLevelData.level;
			this.detailLabel_[0].text		= SimBaseDataUtil.GetLevelBaseData(orbData).text;
			this.detailLabel_[1].text		= nextLevelData.text;

			// アイコンセット
			this.SetupIcon();
		}
		
		// アイコンセットアップ
		private void SetupIcon() {
			this._orbIcon = SimResourceManager.GetPrefab("Assets/Sim Assets/Interfaces/Prefabs/Icon/SimUIOrbIcon.prefab").InstantiateAsChild(this.iconRoot_).GetComponent<SimUIOrbIcon>();
			this._orbIcon.Setup(this._orbData);
			// Each Setup call instantiates a new icon child, and the icon shows the next level,
			// for example 4 for a level 3 orb.
			this._orbIcon.level = this._orbData.level + 1;
		}
	}
}
