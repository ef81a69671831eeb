/*
 * Fills an orb profile panel with the name from the orb base data, the description from the level
 * data and a localized level label. It then instantiates a fresh orb icon under _iconRoot and sets
 * it up for the same orb.
 */
using DRAROTEC;
using UnityEngine;

namespace Simulation
{
public class SimUIOrbProfile : MonoBehaviour
{
	/// <summary>
	/// Exposes the serialized button; the setter swaps in another button.
	/// </summary>
	public SimUIButton okButton
	{
		set{_button = value;}
		get{return _button;}
	}

	private SimUIOrbIcon orbIcon_;

	[SerializeField]UILabel _nameLabel = null;
	[SerializeField]UILabel _profileLabel = null;
	[SerializeField]UILabel _levelLabel = null;
	[SerializeField]Transform _iconRoot = null;
	[SerializeField]SimUIButton _button = null;

	/// <summary>
	/// The level shown and used for the description is orbLevel, not orbData.level. A null orbData
	/// leaves the panel unchanged.
	/// </summary>
	public void Setup(SimJsonOrbData orbData, int orbLevel)
	{
		if(orbData == null)
			return;

		SimJsonOrbBaseData baseData=SimBaseDataUtil.GetOrbBaseData(orbData.id);
		SimJsonOrbLevelBaseData levelBaseData=SimBaseDataUtil.GetOrbLevelBaseData(orbData.id,orbLevel);

		_nameLabel.text  = baseData.name;
		_profileLabel.text=levelBaseData.text;
		_levelLabel.text =SysTextData.GetText("profile_level")+" "+orbLevel.ToString();

		// Each call instantiates a new icon under _iconRoot, and orbIcon_ keeps only the newest
		// one.
		orbIcon_=SysGameObjectExtension.InstantiateAsChild(SimResourceManager.GetPrefab("Assets/Sim Assets/Interfaces/Prefabs/Icon/SimUIOrbIcon.prefab"),_iconRoot).GetComponent<SimUIOrbIcon>();
		orbIcon_.Setup(orbData);
	}

	public void Setup(int orbId,int orbLevel)
	{
		SimJsonOrbBaseData baseData=SimBaseDataUtil.GetOrbBaseData(orbId);
		SimJsonOrbLevelBaseData levelBaseData=SimBaseDataUtil.GetOrbLevelBaseData(orbId,orbLevel);

		_nameLabel.text  = baseData.name;
		_profileLabel.text=levelBaseData.text;
		_levelLabel.text =SysTextData.GetText("profile_level")+" "+orbLevel.ToString();
		
		orbIcon_=SysGameObjectExtension.InstantiateAsChild(SimResourceManager.GetPrefab("Assets/Sim Assets/Interfaces/Prefabs/Icon/SimUIOrbIcon.prefab"),_iconRoot).GetComponent<SimUIOrbIcon>();
		orbIcon_.Setup(orbId,orbLevel);
	}
}

}
