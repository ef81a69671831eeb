/*
 * Holds the combo gear tables and a self-driven combo counter widget. RpgComboTable looks up
 * per-gear settings from ChainComboData, mapping a combo count to a gear index and an index to a
 * table. RpgIfCombo runs a small state machine on every frame and on each SetNumber: it shows the
 * counter, keeps it on the stay loop, plays a level-up when the effect value changes, and hides it
 * again once the count reaches zero. The object deactivates itself after the out animation, and
 * SetNumber reactivates it.
 */
using UnityEngine;
using DRAROTEC;

namespace Rpg
{
	using Rpg.Battle;
	using Rpg.Battle.Data;

	[System.Serializable]
	public class RpgComboTable
	{
		public int comboMin;
		public int comboMax;
		public int gearNum;
		public int bonus;
		public bool showBonus;
		public Color color;
		public RpgResourceComboEffect effect;
		public RpgResourceComboEffect effectLp;
		public string seName;

		public static int MaxGearCount
		{
			// The last entry is the top gear, e.g. with three tables the maximum gear count is 2.
			get { return ComboTables.Length - 1; }
		}

		public static int GetGearCount(int combo)
		{
			int i = 0;

			// Only tables before the last are range-checked; a combo that fits none of them
			// returns MaxGearCount, so the last table catches every remaining value.
			for ( ; i < MaxGearCount; ++i)
			{
				RpgComboTable table = ComboTables[i];

				if (table.comboMin <= combo && combo <= table.comboMax)
				{
					return i;
				}
			}

			return i;
		}

		public static RpgComboTable GetTable(int gearCount)
		{
			// Returns null outside 0..MaxGearCount, which SetCombo in the combo controller treats
			// as a reason to skip the update.
			if (gearCount < 0 || gearCount > MaxGearCount)
			{
				return null;
			}

			return ComboTables[gearCount];
		}

		public static RpgComboTable[] ComboTables
		{
			get { return ChainComboData.Instance.comboTables; }
		}
	}

	
	public class RpgIfCombo : MonoBehaviour
	{
		private const int MinNumber = 0;
		private const int MaxNumber = 9999;


		public enum State
		{
			None,
			Show,
			Stay,
			Hide,
			Lvup,
		}


		private int number_;
		private int comboEffect_;
		private int prevComboEffect_;


		[SerializeField]
		private UISprite[] _spriteNumber;

		[SerializeField]
		private UISprite[] _spriteNumberEffect;

		[SerializeField]
		private UISprite[] _spriteBase;

		[SerializeField]
		private Animation _animation;

		[SerializeField]
		private Transform[] _trsUnits;


		public State state { get; private set; }


		public void SetNumber(int number, int comboEffect)
		{
			number_ = number;
			comboEffect_ = comboEffect;

			updateState_();
		}


		private void Start()
		{
			state = State.None;

			gameObject.SetActive(false);
		}

		private void updateState_()	
		{
			int number = Mathf.Clamp(number_, MinNumber, MaxNumber);
			// prevComboEffect_ is refreshed on every call, so an effect change counts as a
			// level-up only if the state is Stay when the change is first seen.
			bool isLvup = (prevComboEffect_ != comboEffect_);

			prevComboEffect_ = comboEffect_;

			switch (state)
			{
				case State.None:
					{
						// The counter appears only for a count above zero, because the object
						// stays inactive in None.
						if (number > MinNumber)
						{
							foreach (var trs in _trsUnits)
							{
								trs.Initialize();
							}

							gameObject.SetActive(true);

							setNumberSprite_(number);

							_animation.Play("2d_combo_ef");

							state = State.Show;
						}
					}
					
					break;

				case State.Show:
					{
						if (number == 0)
						{
							_animation.Play("2d_combo_ef_out");

							state = State.Hide;
						}
						else
						{
							setNumberSprite_(number);

							// The stay loop starts only after the intro animation has finished;
							// until then the number is just refreshed.
							if (_animation.IsPlaying("2d_combo_ef") == false)
							{
								_animation.Play("2d_combo_ef_stay");

								state = State.Stay;
							}
						}
					}
	
					break;
				
				case State.Stay:
					{
						if (number == 0)
						{
							_animation.Play("2d_combo_ef_out");

							state = State.Hide;
						}
						else
						{
							setNumberSprite_(number);

							if (isLvup)
							{
								_animation.Play("2d_combo_ef_lvup");

								state = State.Lvup;
							}
						}
					}

					break;

				case State.Lvup:
					{
						if (number == 0)
						{
							_animation.Play("2d_combo_ef_out");

							state = State.Hide;
						}
						else
						{
							setNumberSprite_(number);

							if (_animation.IsPlaying("2d_combo_ef_lvup") == false)
							{
								_animation.Play("2d_combo_ef_stay");

								state = State.Stay;
							}
						}
					}
					break;

				case State.Hide:
					{
						// The object is deactivated and returned to None only after the out
						// animation has finished, so Update keeps polling until then.
						if (_animation.IsPlaying("2d_combo_ef_out") == false)
						{
							gameObject.SetActive(false);

							state = State.None;
						}
					}

					break;
			}
		}

		private void Update()
		{
			updateState_();
		}

		private void setNumberSprite_(int number)
		{
			// Both digit rows get the same number, the effect row using the variant sprite names.
			SysUIUtil.SetNumberSprite(_spriteNumber, number, "2d_btl_combo_nm_0{0}");
			SysUIUtil.SetNumberSprite(_spriteNumberEffect, number, "2d_btl_combo_nm_0{0}_a");

			setSpriteColor_(number);
		}

		private void setSpriteColor_(int number)
		{
			Color alpha = Color.white;

			// Color bands are under 10, 10 to 19, 20 to 39, and 40 or more; the effect digit row
			// keeps its own color.
			if (number < 10)
			{
				alpha = new Color(1.0f, 1.0f, 1.0f, 1.0f);
			}
			else if (number < 20)
			{
				alpha = new Color(0.0f, 1.0f, 0.156862751f, 1.0f);
			}
			else if (number < 40)
			{
				alpha = new Color(0.392156869f, 0.8627451f, 1.0f, 1.0f);
			}
			else
			{
				alpha = new Color(0.8627451f, 0.509803951f, 1.0f, 1.0f);
			}

			foreach (var sprite in _spriteNumber)
			{
				sprite.color = alpha;
			}

			foreach (var sprite in _spriteBase)
			{
				sprite.color = alpha;
			}
		}
	}
}
