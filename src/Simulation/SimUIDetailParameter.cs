/*
 * Fills a detail panel's labels from hunter or gear data and cycles the stat labels between base
 * values, ability bonuses and orb bonuses. Each write-only property sets one label's text and does
 * nothing when that label is unassigned. The Setup overloads write the labels and store the source
 * data, and ShowLabel reads hunter data first when both sources are set. Update counts a timer
 * down and, every CountTime seconds, steps the display Normal, Ability, Orb and back. It skips a
 * bonus stage whose bonuses sum to zero, then ShowLabel rewrites the labels for the new stage.
 * ColorInit restarts the cycle at Normal with a full timer.
 */
using UnityEngine;

namespace Simulation
{
	public class SimUIDetailParameter : MonoBehaviour
	{
		/// <summary>
		/// The setters check each label for null, so a prefab that lacks a label still works.
		/// </summary>
		public int level {
			set {
				if( _labelLevel != null ) {
					_labelLevel.text = value.ToString();
				}
			}
		}
		public int totalPower {
			set {
				if( _labelTotalPower != null ) {
					_labelTotalPower.text = value.ToString();
				}
			}
		}
		public int cost {
			set {
				if( _labelCost != null ) {
					_labelCost.text = value.ToString();
				}
			}
		}
		public int hp {
			set {
				if( _labelHp != null ) {
					_labelHp.text = value.ToString();
				}
			}
		}
		public int power {
			set {
				if( _labelPower != null ) {
					_labelPower.text = value.ToString();
				}
			}
		}
		public int critical {
			set {
				if( _labelCritical != null ) {
					_labelCritical.text = value.ToString();
				}
			}
		}
		public string attackType {
			set {
				if( _labelAttackType != null ) {
					_labelAttackType.text = value.ToString();
				}
			}
		}
		public string abilityText {
			set {
				if( _labelAbilityName != null ) {
					_labelAbilityName.text = value;
				}
			}
		}
		public string abilityDetail {
			set {
				if( _labelAbilityEffect != null ) {
					_labelAbilityEffect.text = value;
				}
			}
		}
		public string gearText {
			set {
				if( _labelGearName != null ) {
					_labelGearName.text = value;
				}
			}
		}
		public string gearDetail {
			set {
				if( _labelGearEffect != null ) {
					_labelGearEffect.text = value;
				}
			}
		}
		public string compText {
			set {
				if( _labelCompName != null ) {
					_labelCompName.text = value;
				}
			}
		}
		public string compDetail {
			set {
				if( _labelCompEffect != null ) {
					_labelCompEffect.text = value;
				}
			}
		}
		/// <summary>
		/// attribute can be null, and the Setup overloads check for that before using it.
		/// </summary>
		public SimUIDetailAttributeLabel attribute {
			get { return _attribute; }
		}

		/// <summary>
		/// Whichever of these is non-null decides what ShowLabel draws. hunterData_ is checked
		/// first.
		/// </summary>
		SimJsonHunterData hunterData_;
		SimJsonGearData gearData_;

		/// <summary>
		/// For example, limit 3 and max 5 produce "3/5".
		/// </summary>
		public void SetExceedLimit( int limit, int max )
		{
			if( _labelExceedLimit != null ) {
				_labelExceedLimit.text = limit.ToString() + "/" + max.ToString();
			}
		}

		public void SetTotalCost( int cost, int max )
		{
			if( _labelTotalCost != null ) {
				_labelTotalCost.text = cost.ToString() + "/" + max.ToString();
			}
		}

		public void Setup( SimJsonPlayerData playerData )
		{
			Setup( playerData.hunter, playerData.costMax );
		}

		/// <summary>
		/// This writes total power, hp, power, critical and attribute, and keeps the data for the
		/// bonus cycle. The level, cost and ability labels are untouched.
		/// </summary>
		public void Setup( SimJsonHunterData hunterData, int costMax = -1 )
		{
			hunterData_ = hunterData;

			totalPower = hunterData.totalPower;
			hp = hunterData.hp;
			power = hunterData.power;
			critical = hunterData.critical;
			
			if( attribute != null ) {
				attribute.Setup( hunterData );
			}
		}

		/// <summary>
		/// This returns before storing anything when the base-data lookup gives null, so gearData_
		/// keeps any earlier value.
		/// </summary>
		public void Setup( SimJsonGearData gearData )
		{
			var baseData = SimBaseDataUtil.GetBaseData( gearData ); 
			if( baseData == null ) { return; }

			this.gearData_ = gearData;

			level = gearData.level;
			power = gearData.power;
			critical = gearData.critical;
			attackType = baseData.attackType;
			hp = gearData.hp;
			SetExceedLimit( gearData.exceedLimit, baseData.exceedLimitMax );
			
			var monsterData = SimMonsterUtil.GetMonsterBaseData( gearData.id );
			var compWeaponData = SimBaseDataUtil.GetGearCompleteBaseData_GearID( gearData.id );

			// The ability shown is the awake entry at awakeCount. An empty awake array gives empty
			// strings instead.
			if( baseData.awake.Length > 0 ) {
				abilityText = baseData.awake[ gearData_.awakeCount ].abilityName;
				abilityDetail = baseData.awake[ gearData_.awakeCount ].abilityDetail;
			} else {
				abilityText = string.Empty;
				abilityDetail = string.Empty;
			}

			gearText = baseData.gearBurstName;
			gearDetail = SimBaseDataUtil.GetGearBurstBaseData( baseData ).detail;
						
			// The monster name and detail appear only when complete base data exists for this gear
			// id. Otherwise both labels are cleared.
			if( compWeaponData != null ) {
				compText = monsterData.name;		
				compDetail = compWeaponData.detail;
			}
			else {
				compText = string.Empty;
				compDetail = string.Empty;
			}

			if( attribute != null ) {
				attribute.Setup( gearData );
			}
		}
	
		/// <summary>
		/// This resets the timer, stage and colors but does not rewrite label text.
		/// </summary>
		public void ColorInit()
		{
			counter_ = CountTime;
			plusType_ = PlusType.Normal;
			ColorReset();
		}

		private enum PlusType
		{
			Normal,
			Ability,
			Orb,
		}
		private PlusType plusType_;
		/// <summary>
		/// Seconds left before the next stage change. It counts down in Update.
		/// </summary>
		private float counter_ = 2f;
		private float CountTime = 2f;
		public readonly Color ColorPlus = new Color( 0x14/255f, 1, 0 );
		public readonly Color ColorOrb = new Color( 0x78/255f, 1, 0 );
		public readonly Color ColorMinus = new Color( 1, 0, 0 );
		public readonly Color ColorZero = new Color( 1, 1, 1 );

		[SerializeField] private UILabel _labelLevel;
		[SerializeField] private UILabel _labelTotalPower;
		[SerializeField] private UILabel _labelAttackType;
		[SerializeField] private UILabel _labelCost;
		[SerializeField] private UILabel _labelTotalCost;
		[SerializeField] private UILabel _labelHp;
		[SerializeField] private UILabel _labelPower;
		[SerializeField] private UILabel _labelCritical;
		[SerializeField] private UILabel _labelExceedLimit;
		[SerializeField] private UILabel _labelAbilityName;
		[SerializeField] private UILabel _labelAbilityEffect;
		[SerializeField] private UILabel _labelGearName;
		[SerializeField] private UILabel _labelGearEffect;
		[SerializeField] private UILabel _labelCompName;
		[SerializeField] private UILabel _labelCompEffect;
		[SerializeField] private SimUIDetailAttributeLabel _attribute;

		void Update() { updateLabel_(); }

		void updateLabel_()
		{
			// The overshoot is carried over. Example: counter_ 0.1 and deltaTime 0.3 give -0.2,
			// and adding 2 gives 1.8, so the cycle keeps its period.
			counter_ -= Time.deltaTime;

			if( counter_ < 0 ) {
				counter_ += CountTime;

				if( plusType_ == PlusType.Normal ) {
					plusType_ = PlusType.Ability;
					// Only one skip check runs per step. If both bonus totals are zero, Normal
					// still moves to Orb, and Orb then returns to Normal.
					if( IsPlusSkip(PlusType.Ability) ) {
						plusType_ = PlusType.Orb;
					}
				}
				else if( plusType_ == PlusType.Ability ) {
					plusType_ = PlusType.Orb;
					if( IsPlusSkip(PlusType.Orb) ) {
						plusType_ = PlusType.Normal;
					}
				}
				else if( plusType_ == PlusType.Orb ) {
					plusType_ = PlusType.Normal;
				}
				ShowLabel();
			}
		}

		/// <summary>
		/// Normal restores base values and colors. Bonus stages overwrite only the labels whose
		/// bonus is above zero with "+n" in the bonus color, and other labels keep their previous
		/// text and color. Example: hpPlus 0 and powerPlus 15 give power "+15" while hp keeps its
		/// base value.
		/// </summary>
		void ShowLabel()
		{
			if( hunterData_ != null ) {
				if( plusType_ == PlusType.Normal ) {
					ColorReset();
					totalPower = hunterData_.totalPower;
					hp = hunterData_.hp;
					power = hunterData_.power;
					critical = hunterData_.critical;
					attribute.Setup( hunterData_ );
				}
				else if( plusType_ == PlusType.Ability ) {
					if( 0 < hunterData_.hpPlus && _labelHp != null ) {
						_labelHp.text = "+" + hunterData_.hpPlus;
						_labelHp.color = ColorPlus;
					}
					if( 0 < hunterData_.powerPlus && _labelPower != null ) {
						_labelPower.text = "+" + hunterData_.powerPlus;
						_labelPower.color = ColorPlus;
					}
					if( 0 < hunterData_.criticalPlus && _labelCritical != null ) {
						_labelCritical.text = "+" + hunterData_.criticalPlus;
						_labelCritical.color = ColorPlus;
					}
					attribute.SetupPlus( hunterData_ );
				}
				else if( plusType_ == PlusType.Orb ) {
					if( 0 < hunterData_.hpPlusOrb && _labelHp != null ) {
						_labelHp.text = "+" + hunterData_.hpPlusOrb;
						_labelHp.color = ColorOrb;
					}
					if( 0 < hunterData_.powerPlusOrb && _labelPower != null ) {
						_labelPower.text = "+" + hunterData_.powerPlusOrb;
						_labelPower.color = ColorOrb;
					}
					if( 0 < hunterData_.criticalPlusOrb && _labelCritical != null ) {
						_labelCritical.text = "+" + hunterData_.criticalPlusOrb;
						_labelCritical.color = ColorOrb;
					}
					attribute.SetupPlusOrb( hunterData_ );
				}
			}
			else if( gearData_ != null ) {
				if( plusType_ == PlusType.Normal ) {
					ColorReset();
					power = gearData_.power;
					critical = gearData_.critical;
					hp = gearData_.hp;

					if( attribute != null ) {
						attribute.Setup( gearData_ );
					}
				}
				else if( plusType_ == PlusType.Ability ) {
					if( 0 < gearData_.powerPlus && _labelPower != null ) {
						_labelPower.text = "+" + gearData_.powerPlus;
						_labelPower.color = ColorPlus;
					}
					if( 0 < gearData_.criticalPlus && _labelCritical != null ) {
						_labelCritical.text = "+" + gearData_.criticalPlus;
						_labelCritical.color = ColorPlus;
					}
					if( 0 < gearData_.hpPlus && _labelHp != null ) {
						_labelHp.text = "+" + gearData_.hpPlus;
						_labelHp.color = ColorPlus;
					}
					
					if( attribute != null ) {
						attribute.SetupPlus( gearData_ );
					}
				}
				else if( plusType_ == PlusType.Orb ) {
					if( 0 < gearData_.powerPlusOrb && _labelPower != null ) {
						_labelPower.text = "+" + gearData_.powerPlusOrb;
						_labelPower.color = ColorOrb;
					}
					if( 0 < gearData_.criticalPlusOrb && _labelCritical != null ) {
						_labelCritical.text = "+" + gearData_.criticalPlusOrb;
						_labelCritical.color = ColorOrb;
					}
					if( 0 < gearData_.hpPlusOrb && _labelHp != null ) {
						_labelHp.text = "+" + gearData_.hpPlusOrb;
						_labelHp.color = ColorOrb;
					}
					
					if( attribute != null ) {
						attribute.SetupPlusOrb( gearData_ );
					}
				}
			}
		}

		/// <summary>
		/// Total power, hp, power and critical go back to ColorZero, and the other labels keep
		/// their colors.
		/// </summary>
		void ColorReset()
		{
			if( _labelTotalPower != null ) {
				_labelTotalPower.color = ColorZero;
			}
			if( _labelHp != null ) {
				_labelHp.color = ColorZero;
			}
			if( _labelPower != null ) {
				_labelPower.color = ColorZero;
			}
			if( _labelCritical != null ) {
				_labelCritical.color = ColorZero;
			}
		}

		/// <summary>
		/// This sums every bonus of the requested kind and returns true when the sum is zero.
		/// Hunter data adds attack and defence for each element, while gear data adds one value per
		/// element. Example: powerPlus 10 and the rest 0 give 10, so it returns false. If no data
		/// has been stored, plus stays 0 and it returns true.
		/// </summary>
		bool IsPlusSkip( PlusType type = PlusType.Ability )
		{
			int plus = 0;
			if( type == PlusType.Ability ) {
				if( hunterData_ != null ) {
					plus = hunterData_.hpPlus + hunterData_.powerPlus + hunterData_.criticalPlus +
						hunterData_.attackFirePlus + hunterData_.attackWaterPlus + hunterData_.attackWoodPlus + hunterData_.attackLightPlus + hunterData_.attackDarkPlus +
						hunterData_.defenceFirePlus + hunterData_.defenceWaterPlus + hunterData_.defenceWoodPlus + hunterData_.defenceLightPlus + hunterData_.defenceDarkPlus;
				}
				else if( gearData_ != null ) {
					plus = gearData_.hpPlus + gearData_.powerPlus + gearData_.criticalPlus +
						gearData_.firePlus + gearData_.waterPlus + gearData_.woodPlus + gearData_.lightPlus + gearData_.darkPlus;
				}
			}
			else if( type == PlusType.Orb ) {
				if( hunterData_ != null ) {
					plus = hunterData_.hpPlusOrb + hunterData_.powerPlusOrb + hunterData_.criticalPlusOrb +
						hunterData_.attackFirePlusOrb + hunterData_.attackWaterPlusOrb + hunterData_.attackWoodPlusOrb + hunterData_.attackLightPlusOrb + hunterData_.attackDarkPlusOrb +
						hunterData_.defenceFirePlusOrb + hunterData_.defenceWaterPlusOrb + hunterData_.defenceWoodPlusOrb + hunterData_.defenceLightPlusOrb + hunterData_.defenceDarkPlusOrb;
				}
				else if( gearData_ != null ) {
					plus = gearData_.hpPlusOrb + gearData_.powerPlusOrb + gearData_.criticalPlusOrb +
						gearData_.firePlusOrb + gearData_.waterPlusOrb + gearData_.woodPlusOrb + gearData_.lightPlusOrb + gearData_.darkPlusOrb;
				}
			}

			if( plus == 0 ) {
				return true;
			}
			return false;
		}
	}
}
