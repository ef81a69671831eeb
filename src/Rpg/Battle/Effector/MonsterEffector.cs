/*
 * Plays monster battle feedback: a disappearance effect, roar and death sounds built from the
 * monster's profile sound name, and a coloured flash on damage whose colour follows the damage
 * attribute. The disappearance pack is loaded once, in the constructor. The other hooks read what
 * they need from the monster on each call. Every method is virtual, so a monster type can replace
 * any single hook.
 */
using UnityEngine;
using Rpg.Battle;
using Rpg.Battle.Data;

namespace Rpg.Battle.Effector
{
	/// <summary>
	/// モンスターエフェクタ
	/// </summary>
	public class MonsterEffector
	{
		/// <summary>消失エフェクト</summary>
		private EffectPack disappear;

		public MonsterEffector(Monster monster)
		{
			// The pack comes from the shared MonsterBaseData instance and is fetched once per
			// effector.
			MonsterBaseData baseData = MonsterBaseData.Instance;

			this.disappear = baseData.GetEffectPack("MN_DISAPPEARANCE");
		}

		/// <summary>消滅</summary>
		/// <param name="battleMaster">BattleMaster</param>
		/// <param name="monster">モンスター</param>
		public virtual void EffDisappear(
			BattleMaster battleMaster,
			Monster monster)
		{
			monster.CreateEffect(battleMaster, disappear);
		}

		/// <summary>怒り演出</summary>
		/// <param name="battleMaster">BattleMaster</param>
		/// <param name="monster">モンスター</param>
		public virtual void EffAngry(
			BattleMaster battleMaster,
			Monster monster)
		{
			MonsterProfile profile = monster.Status.Profile;

			// The profile's sound name is appended to a fixed prefix; with a null or empty name,
			// no roar plays.
			string seName = profile.monsterData.option.seName;
			if (!string.IsNullOrEmpty(seName))
			{
				DRAROTEC.SysAudioPlayer.PlaySE("se_mo_roaring_" + seName);
			}
		}

		/// <summary>ダメージ演出</summary>
		/// <param name="battleMaster">BattleMaster</param>
		/// <param name="monster">モンスター</param>
		/// <param name="damage">ダメージ</param>
		/// <param name="attrDamage">属性ダメージである場合は属性を識別する。</param>
		public virtual void EffDamaged(
			BattleMaster battleMaster,
			Monster monster,
			int damage,
			AttrDamageType attrDamage = AttrDamageType.None)
		{
			// 点滅
			Color flashColor = new Color(0.9f, 0.9f, 0.9f);
			// Non-attribute damage, and any attribute without a case, keeps the light grey
			// default.
			switch (attrDamage)
			{
			case AttrDamageType.Fire:
				flashColor = new Color(1.0f, 0.0f, 0.0f);
				break;
			case AttrDamageType.Water:
				flashColor = new Color(0.0f, 0.78f, 1.0f);
				break;
			case AttrDamageType.Wood:
				flashColor = new Color(0.0f, 1.0f, 0.0f);
				break;
			case AttrDamageType.Light:
				flashColor = new Color(1.0f, 1.0f, 0.0f);
				break;
			case AttrDamageType.Dark:
				flashColor = new Color(0.35f, 0.0f, 1.0f);
				break;
			}

			// The colour is set before Flash is called, so the flash uses this hit's colour.
			monster.View.SetFlashColor(flashColor);
			monster.View.Flash(0.15f);
		}

		/// <summary>倒れた</summary>
		/// <param name="battleMaster">BattleMaster</param>
		/// <param name="monster">モンスター</param>
		public virtual void EffDead(
			BattleMaster battleMaster,
			Monster monster)
		{
			// The generic down sound always plays; the monster's own death sound follows only when
			// its profile names one.
			MonsterProfile profile = monster.Status.Profile;

			// 倒れたときの典型的な音
			DRAROTEC.SysAudioPlayer.PlaySE("se_down02");

			// 倒れた独自の音
			string seName = profile.monsterData.option.seName;
			if (!string.IsNullOrEmpty(seName))
			{
				DRAROTEC.SysAudioPlayer.PlaySE("se_mo_dead_" + seName);
			}
		}

		/// <summary>捕獲実行</summary>
		/// <param name="battleMaster">BattleMaster</param>
		/// <param name="monster">モンスター</param>
		public virtual void EffBeginCapture(
			BattleMaster battleMaster,
			Monster monster)
		{
		}
	}
}
