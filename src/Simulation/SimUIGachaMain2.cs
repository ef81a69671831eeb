/*
 * Holds inspector-assigned references for a gacha presentation screen. These are an animator; root
 * transforms for backgrounds, rarity, cubes, gear profile, quest, light effect, running stars and
 * gear set capsules; a monster model; a fade texture; and three text labels. Other code reads the
 * references through getter properties and sets text through setter-only properties that write
 * straight into the labels. GetHunterModel is the only member with logic: it picks a hunter model
 * by gender and gear kind.
 */
namespace Simulation
{
	public class SimUIGachaMain2 : UnityEngine.MonoBehaviour 
	{
		[UnityEngine.SerializeField] UnityEngine.Animator _anime;
		public UnityEngine.Animator anime { get { return this._anime; } }

		[UnityEngine.SerializeField] UnityEngine.Transform[] _rootBgSets;
		public UnityEngine.Transform[] rootBgSets { get { return this._rootBgSets; } }

		[UnityEngine.SerializeField] UnityEngine.Transform _rootRaritySet;
		public UnityEngine.Transform rootRaritySet { get { return this._rootRaritySet; } }

		[UnityEngine.SerializeField] UnityEngine.Transform _rootCubeUnder;
		public UnityEngine.Transform rootCubeUnder { get { return this._rootCubeUnder; } }

		[UnityEngine.SerializeField] UnityEngine.Transform _rootCubeTop;
		public UnityEngine.Transform rootCubeTop { get { return this._rootCubeTop; } }

		[UnityEngine.SerializeField] UnityEngine.Transform _rootGearProfile;
		public UnityEngine.Transform rootGearProfile { get { return this._rootGearProfile; } }

		[UnityEngine.SerializeField] UnityEngine.Transform _rootGachaQuest;
		public UnityEngine.Transform rootGachaQuest { get { return this._rootGachaQuest; } }

		[UnityEngine.SerializeField] UnityEngine.Transform _rootLightEffect;
		public UnityEngine.Transform rootLightEffect { get { return this._rootLightEffect; } }

		[UnityEngine.SerializeField] UnityEngine.Transform[] _rootRunStars;
		public UnityEngine.Transform[] rootRunStars { get { return this._rootRunStars; } }

		[UnityEngine.SerializeField] SimUIHunterModel[] _hunterModels;
		[UnityEngine.SerializeField] SimUIHunterModel[] _hunterModelsFemale;
		/// <summary>
		/// Any gender other than GENDER_MALE uses the female array. Gear kinds at or above
		/// GEAR_TYPE_W_ALL map to slot 0, while head, body and arm map to slots 1, 2 and 3, so each
		/// array needs at least four entries. Any other kind logs an error and returns null.
		/// </summary>
		public SimUIHunterModel GetHunterModel(int gearKind, int gender)
		{
			SimUIHunterModel[] hunterModels = null;
			if(gender == GameDef.GENDER_MALE) {
				hunterModels = _hunterModels;
			}
			else {
				hunterModels = _hunterModelsFemale;
			}
			if(gearKind >= GameDef.GEAR_TYPE_W_ALL) {
				return hunterModels[0];
			}
			else if(gearKind == GameDef.GEAR_TYPE_G_HEAD) {
				return hunterModels[1];
			}
			else if(gearKind == GameDef.GEAR_TYPE_G_BODY) {
				return hunterModels[2];
			}
			else if(gearKind == GameDef.GEAR_TYPE_G_ARM) {
				return hunterModels[3];
			}
			else {
				DRAROTEC.SysDebug.LogError("Unknown GearKind: {0}", gearKind);
				return null;
			}
		}
		
		[UnityEngine.SerializeField] SimUIMonsterModel _monsterModel;
		public SimUIMonsterModel monsterModel { get { return this._monsterModel; } }

		[UnityEngine.SerializeField] UILabel _labelMonsterName;
		/// <summary>
		/// Setter only, so the name cannot be read back; each assignment overwrites the label text
		/// at once, and textClass and textFamily work the same way.
		/// </summary>
		public string monsterName { set { this._labelMonsterName.text = value; } }

		[UnityEngine.SerializeField] UITexture _texFade;
		public UITexture texFade { get { return this._texFade; } }
		
		[UnityEngine.SerializeField] UILabel _labelClass;
		public string textClass { set { this._labelClass.text = value; } }
		
		[UnityEngine.SerializeField] UILabel _labelFamily;
		public string textFamily { set { this._labelFamily.text = value; } }
		
		[UnityEngine.SerializeField] UnityEngine.Transform[] _rootGearSetCapsules;
		public UnityEngine.Transform[] rootGearSetCapsules { get { return this._rootGearSetCapsules; } }
	}
}
