/*
 * Plays monster drops after a battle, then grants them. Build first runs DropRecall, which
 * launches one flying effect per drop item from each monster toward its resource bar icon, hides
 * the monster and plays drop sounds, then waits two seconds and for every effect to finish.
 * GetDropItem then walks the same drop lists again, adding coins and counts to the battle context,
 * recording acquisitions and refreshing the resource bar. Both passes sort items the same way:
 * fixed IDs first, then the category found by dividing the ID by ItemKindBase, with any unmatched
 * category treated as gear.
 */
using System.Collections;
using System.Collections.Generic;
using Rpg.Battle.Data;
using UnityEngine;
using Simulation;

namespace Rpg.Battle.MicroThread {

	public class DropItemSequence : MicroThread {

		/// <summary>
		/// Values are bit positions in the item masks, and ItemKindNum is the count the sound loops
		/// iterate over.
		/// </summary>
		public enum ItemKind : int {
			Coin,
			Gear,
			Soul,
			Orb,
			Recipe,
			TicketP,
			GearR,
			GearS,
			Meat,
			KeyG,
			KeyS,

			ItemKindNum,
		}

		private const int ItemIdGold        = 10000001;
		private const int ItemIdRainbowGear = 10000002;
		private const int ItemIdSilverGear  = 10000004;
		private const int ItemIdMeatStrong  = 20000001;
		private const int ItemIdTicketP     = 20000003;
		private const int ItemIdKeyGold     = 20000004;
		private const int ItemIdKeySilver   = 20000005;

		/// <summary>
		/// Integer division picks the category: an ID such as 30000123 divided by 10000000 gives 3,
		/// the orb category.
		/// </summary>
		private const int ItemKindBase      = 10000000;
		private const int ItemKindOrb       = 3;
		private const int ItemKindSoul      = 4;
		private const int ItemKindSoulBoss  = 5;
		private const int ItemKindRecipe    = 6;

		/// <summary>
		/// Each kind has up to three effect tiers, chosen by coin amount or by rarity.
		/// </summary>
		private FlySpec dropCoin1Spec   = FlyBaseData.Instance.GetFlySpec( BattlerType.Monster, "EF_DROPITEM_COIN_01" );
		private FlySpec dropCoin2Spec   = FlyBaseData.Instance.GetFlySpec( BattlerType.Monster, "EF_DROPITEM_COIN_02" );
		private FlySpec dropCoin3Spec   = FlyBaseData.Instance.GetFlySpec( BattlerType.Monster, "EF_DROPITEM_COIN_03" );
		private FlySpec dropSoul1Spec   = FlyBaseData.Instance.GetFlySpec( BattlerType.Monster, "EF_DROPITEM_SOUL_01" );
		private FlySpec dropSoul2Spec   = FlyBaseData.Instance.GetFlySpec( BattlerType.Monster, "EF_DROPITEM_SOUL_02" );
		private FlySpec dropSoul3Spec   = FlyBaseData.Instance.GetFlySpec( BattlerType.Monster, "EF_DROPITEM_SOUL_03" );
		private FlySpec dropGear1Spec   = FlyBaseData.Instance.GetFlySpec( BattlerType.Monster, "EF_DROPITEM_GEAR_01" );
		private FlySpec dropGear2Spec   = FlyBaseData.Instance.GetFlySpec( BattlerType.Monster, "EF_DROPITEM_GEAR_02" );
		private FlySpec dropGear3Spec   = FlyBaseData.Instance.GetFlySpec( BattlerType.Monster, "EF_DROPITEM_GEAR_03" );
		private FlySpec dropOrb1Spec    = FlyBaseData.Instance.GetFlySpec( BattlerType.Monster, "EF_DROPITEM_ORB_01" );
		private FlySpec dropOrb2Spec    = FlyBaseData.Instance.GetFlySpec( BattlerType.Monster, "EF_DROPITEM_ORB_02" );
		private FlySpec dropOrb3Spec    = FlyBaseData.Instance.GetFlySpec( BattlerType.Monster, "EF_DROPITEM_ORB_03" );
		private FlySpec dropRecipe1Spec = FlyBaseData.Instance.GetFlySpec( BattlerType.Monster, "EF_DROPITEM_RECIPE_01" );
		private FlySpec dropRecipe2Spec = FlyBaseData.Instance.GetFlySpec( BattlerType.Monster, "EF_DROPITEM_RECIPE_02" );
		private FlySpec dropRecipe3Spec = FlyBaseData.Instance.GetFlySpec( BattlerType.Monster, "EF_DROPITEM_RECIPE_03" );
		private FlySpec dropTicketSpec  = FlyBaseData.Instance.GetFlySpec( BattlerType.Monster, "EF_DROPITEM_P_TICKET_01" );
		private FlySpec dropGearRSpec   = FlyBaseData.Instance.GetFlySpec( BattlerType.Monster, "EF_DROPITEM_RAINBOW_GEAR_01" );
		private FlySpec dropGearSSpec   = FlyBaseData.Instance.GetFlySpec( BattlerType.Monster, "EF_DROPITEM_SILVER_GEAR_01" );
		private FlySpec dropMeatSpec    = FlyBaseData.Instance.GetFlySpec( BattlerType.Monster, "EF_DROPITEM_ST_MEAT_01" );
		private FlySpec dropKeyGSpec    = FlyBaseData.Instance.GetFlySpec( BattlerType.Monster, "EF_DROPITEM_GOLD_KEY_01" );
		private FlySpec dropKeySSpec    = FlyBaseData.Instance.GetFlySpec( BattlerType.Monster, "EF_DROPITEM_SILVER_KEY_01" );

		public DropItemSequence (
			BattleMaster battleMaster
		) {
			task = Build(battleMaster);
		}

		private IEnumerator Build(BattleMaster battleMaster) {
			// Granting waits until every flying effect has finished, so the bar updates come after
			// the effects arrive.
			var iter = DropRecall( battleMaster );
			while (iter.MoveNext()) {
				yield return null;
			}
			GetDropItem( battleMaster );
		}

		private IEnumerator DropRecall(BattleMaster battleMaster) {
			var resourceBar  = RpgUIManager.resourceBar;
			// The mask is not cleared per monster, so each monster's sound call covers every kind
			// dropped so far.
			var dropItemMask = 0;
			// ドロップアイテムが到達してからGETするための記述
			var nodeList     = new List<BattleFlyNode>();

			foreach (var monster in battleMaster.MonsterList) {
				foreach (var dropItem in monster.Status.Profile.monsterData.dropItems) {
					DRAROTEC.SysDebug.Assert( dropItem != null, "DropItem is null!" );
					BattleFlyNode node = null;

					switch (dropItem.itemId) {
					case ItemIdGold:
						// コイン演出
						{
							var rules = BattleRules.Instance;
							// Amounts below dropCoinLv2 use tier 1, amounts below dropCoinLv3 use
							// tier 2, and anything larger uses tier 3.
							node = CreateFlyEffect( battleMaster, monster,
								dropItem.itemNum < rules.dropCoinLv2 ? dropCoin1Spec :
								dropItem.itemNum < rules.dropCoinLv3 ? dropCoin2Spec : dropCoin3Spec,
								resourceBar.CoinScreenPos
							);
							dropItemMask |= (1 << (int) ItemKind.Coin);
						}
						break;
					case ItemIdRainbowGear: // レインボーギア
						node = CreateFlyEffect( battleMaster, monster, dropGearRSpec, resourceBar.MiscScreenPos );
						dropItemMask |= (1 << (int) ItemKind.GearR); 
						break;
					case ItemIdSilverGear:
						node = CreateFlyEffect( battleMaster, monster, dropGearSSpec, resourceBar.MiscScreenPos );
						dropItemMask |= (1 << (int) ItemKind.GearS);
						break;
					case ItemIdMeatStrong:
						node = CreateFlyEffect( battleMaster, monster, dropMeatSpec, resourceBar.MiscScreenPos );
						dropItemMask |= (1 << (int) ItemKind.Meat);
						break;
					case ItemIdTicketP:
						node = CreateFlyEffect( battleMaster, monster, dropTicketSpec, resourceBar.MiscScreenPos );
						dropItemMask |= (1 << (int) ItemKind.TicketP);
						break;
					case ItemIdKeyGold:
						node = CreateFlyEffect( battleMaster, monster, dropKeyGSpec, resourceBar.MiscScreenPos );
						dropItemMask |= (1 << (int) ItemKind.KeyG);
						break;
					case ItemIdKeySilver:
						node = CreateFlyEffect( battleMaster, monster, dropKeySSpec, resourceBar.MiscScreenPos );
						dropItemMask |= (1 << (int) ItemKind.KeyS);
						break;

					default:
						// IDs not matched above fall back to their category. Rarity below RARITY_R
						// picks tier 1, below RARITY_SR picks tier 2, and anything higher picks
						// tier 3. Missing base data counts as rarity 0.
						switch (dropItem.itemId / ItemKindBase) {
							case ItemKindOrb:
								// オーブ演出
								{
									var orbBaseData = Simulation.SimBaseDataUtil.GetOrbBaseData( dropItem.itemId );
									var rarity      = orbBaseData != null ? orbBaseData.rarity : 0;
									node = CreateFlyEffect( battleMaster, monster,
										rarity < GameDef.RARITY_R ? dropOrb1Spec : rarity < GameDef.RARITY_SR ? dropOrb2Spec : dropOrb3Spec,
										resourceBar.OrbScreenPos
									);
									dropItemMask |= (1 << (int) ItemKind.Orb);
								}
								break;
							case ItemKindSoul:
							case ItemKindSoulBoss:
								// 霊魂演出
								{
									var soulBaseData = Simulation.SimBaseDataUtil.GetSoulBaseData( dropItem.itemId );
									var rarity       = soulBaseData != null ? soulBaseData.rarity : 0;
									node = CreateFlyEffect( battleMaster, monster,
										rarity < GameDef.RARITY_R ? dropSoul1Spec : rarity < GameDef.RARITY_SR ? dropSoul2Spec : dropSoul3Spec,
										resourceBar.SoulScreenPos
									);
									dropItemMask |= (1 << (int) ItemKind.Soul);
								}
								break;
							case ItemKindRecipe:
								// レシピ演出
								{
									// レシピはドロップアイテムIDではなくitemParameterにオーブIDが入っている
									// オーブのレアリティで演出を決める
									var orbBaseData = Simulation.SimBaseDataUtil.GetOrbBaseData( dropItem.itemParameter );
									var rarity      = orbBaseData != null ? orbBaseData.rarity : 0;
									node = CreateFlyEffect( battleMaster, monster,
										rarity < GameDef.RARITY_R ? dropRecipe1Spec : rarity < GameDef.RARITY_SR ? dropRecipe2Spec : dropRecipe3Spec,
										resourceBar.RecipeScreenPos
									);
									dropItemMask |= (1 << (int) ItemKind.Recipe);
								}
								break;
							default:
								// ギア演出
								{
									var gearBaseData = Simulation.SimBaseDataUtil.GetGearBaseData( dropItem.itemId );
									var rarity       = gearBaseData != null ? gearBaseData.rarity : 0;
									node = CreateFlyEffect( battleMaster, monster,
										rarity < GameDef.RARITY_R ? dropGear1Spec : rarity < GameDef.RARITY_SR ? dropGear2Spec : dropGear3Spec,
										resourceBar.GearScreenPos
									);
									dropItemMask |= (1 << (int) ItemKind.Gear);
								}
								break;
						}
						break;
					} // switch (dropItem.itemId)

					// The mask bit is set even when CreateFly gave no node, so the sound still
					// plays for that kind.
					if (node != null) {
						nodeList.Add (node);
						
						
						const float dropItemBundPosOffset = 0.2f;
						// Adding up to 0.2 to BindTime at random staggers the items so they don't
						// all move at once.
						node.BindTime += Random.value * dropItemBundPosOffset;

						const float dropItemPosOffset = 0.5f;	// ゴールからスタートまでの横ブレの距離
						// Each item's start is shifted by up to 0.5 in y and z, and UpdateStartPos
						// then applies the new offset.
						var yofs = Random.Range(-dropItemPosOffset, dropItemPosOffset);
						var zofs = Random.Range(-dropItemPosOffset, dropItemPosOffset);
						node.Offset += new Vector3(0f, yofs, zofs);
						
						node.UpdateStartPos(true);
						node.onFlying += OnFlyingDropItem;
					}
				}
				// Hidden after its items are created, once per monster, even when it drops
				// nothing.
				monster.View.Show(false);
				monster.Effector.EffDisappear( battleMaster, monster );
				PlaySEDropItems( dropItemMask );
			}


			float waitTime = 0f;
			const float waitTimeAfterDrop = 2f;	// ドロップ後の待ち時間
			// A fixed two-second pause follows the last monster, however many items flew.
			while (waitTime < waitTimeAfterDrop) {
				waitTime += Time.deltaTime;
				yield return null;
			}

			// 全てのドロップアイテム演出のBattleFlyNodeの破棄を待つ
			foreach (BattleFlyNode node in nodeList) {
				// Nodes are waited on in turn, so the total wait is set by whichever node finishes
				// last.
				while (node != null && node.gameObject != null && node.gameObject.activeSelf) {
					yield return null;
				}
			}
		}

		/// <summary>
		/// Returns the first node of the created fly effect, aimed at a screen position that the
		/// main camera converts to world space, or null when no nodes were created.
		/// </summary>
		private BattleFlyNode CreateFlyEffect (
			BattleMaster battleMaster, Monster monster, FlySpec spec, Vector3 targetPos
		) {
			BattleFlyNode node = null;
			var nodes = battleMaster.Effector.CreateFly( battleMaster, monster, spec );
			if (nodes != null && nodes.Length > 0) {
				node = nodes[0];
				node.TargetOffset = Camera.main.ScreenToWorldPoint( targetPos );
				node.UpdateTargetPos(false);	// TargetOffsetやTargetBindingは値渡しのため、参照させるのではなく、強制的に更新してもらう
			}
			return node;
		}

		/// <summary>
		/// Items shrink as they fly: scale is 1 minus progress, floored at 0.1, so rate 0.25 gives
		/// 0.75 and rate 1 gives 0.1.
		/// </summary>
		private void OnFlyingDropItem( BattleFlyNode node, float rate ) {
			node.Controller.Scale( Mathf.Clamp (1.0f - rate, 0.1f, 1.0f ));
		}

		/// <summary>
		/// Grants the drops: coins go straight into HasCoinSum, other items call AcquireItem once
		/// per unit, and category items also raise the context's count and highest rarity for their
		/// kind.
		/// </summary>
		private void GetDropItem(BattleMaster battleMaster) {
			BattleContext context     = BattleContext.Instance;
			var           resourceBar = RpgUIManager.resourceBar;
			var           itemMask    = 0;

			foreach (var monster in battleMaster.MonsterList) {
				foreach (var dropItem in monster.Status.Profile.monsterData.dropItems) {
					var dItemId     = dropItem.itemId;
					var dItemNum    = dropItem.itemNum;
					var dItemRarity = 0;

					switch (dItemId) {
					case ItemIdGold:
						// 通貨合計を更新
						context.HasCoinSum += dItemNum;
						// Zeroing the amount keeps coins out of the AcquireItem loop below.
						dItemNum = 0;
						itemMask |= (1 << (int) ItemKind.Coin);
						break;
					// Fixed items only mark the mask and are acquired with rarity 0.
					case ItemIdRainbowGear: // レインボーギア
						itemMask |= (1 << (int) ItemKind.GearR); 
						break;
					case ItemIdSilverGear:
						itemMask |= (1 << (int) ItemKind.GearS);
						break;
					case ItemIdMeatStrong:
						itemMask |= (1 << (int) ItemKind.Meat);
						break;
					case ItemIdTicketP:
						itemMask |= (1 << (int) ItemKind.TicketP);
						break;
					case ItemIdKeyGold:
						itemMask |= (1 << (int) ItemKind.KeyG);
						break;
					case ItemIdKeySilver:
						itemMask |= (1 << (int) ItemKind.KeyS);
						break;

					default:
						switch (dItemId / ItemKindBase) {
						case ItemKindOrb:    // オーブ演出
							{
								var orbBaseData = Simulation.SimBaseDataUtil.GetOrbBaseData( dropItem.itemId );
								dItemRarity = orbBaseData != null ? orbBaseData.rarity : 0;
								// Only a higher rarity replaces the stored maximum, so the context
								// keeps the best rarity of the battle.
								if (dItemRarity > context.MaxOrbRarity) {
									context.MaxOrbRarity = dItemRarity;
								}
								// The count adds the full itemNum, while AcquireItem below runs
								// once per unit.
								context.HasOrbNum += dItemNum;
								itemMask          |= (1 << (int) ItemKind.Orb);
							}
							break;
						case ItemKindSoul:   // 霊魂演出
						case ItemKindSoulBoss:   // 霊魂演出
							{
								var soulBaseData = Simulation.SimBaseDataUtil.GetSoulBaseData( dropItem.itemId );
								dItemRarity = soulBaseData != null ? soulBaseData.rarity : 0;
								if (dItemRarity > context.MaxSoulRarity) {
									context.MaxSoulRarity = dItemRarity;
								}
								context.HasSoulNum += dItemNum;
								itemMask           |= (1 << (int) ItemKind.Soul);
							}
							break;
						case ItemKindRecipe: // レシピ演出
							// レシピはドロップアイテムIDではなくitemParameterにオーブIDが入っている
							// オーブのレアリティで演出を決める
							{
								var orbBaseData = Simulation.SimBaseDataUtil.GetOrbBaseData( dropItem.itemParameter );
								dItemRarity = orbBaseData != null ? orbBaseData.rarity : 0;
								if (dItemRarity > context.MaxRecipeRarity) {
									context.MaxRecipeRarity = dItemRarity;
								}
								context.HasRecipeNum += dItemNum;
								itemMask             |= (1 << (int) ItemKind.Recipe);
							}
							break;
					    default:    // ギア演出
							{
								var gearBaseData = Simulation.SimBaseDataUtil.GetGearBaseData( dropItem.itemId );
								dItemRarity = gearBaseData != null ? gearBaseData.rarity : 0;
								if (dItemRarity > context.MaxGearRarity) {
									context.MaxGearRarity = dItemRarity;
								}
								context.HasGearNum += dItemNum;
								itemMask           |= (1 << (int) ItemKind.Gear);
							}
							break;
						}
						break;
					} // switch

					// An orb with itemNum 3 calls AcquireItem three times, and a zero or negative
					// amount doesn't call it at all.
					for (; dItemNum > 0; --dItemNum) {
						context.AcquireItem( dItemId, dItemRarity );
					}

				} // foreach dropItem
			} // foreach monster

			// Bit 0 is Coin, so coins are refreshed only when coins dropped.
			if ((itemMask & 1) != 0) {
				resourceBar.UpdateCoins( context.HasCoinSum, true );
			}
			// Any bit above Coin makes the mask exceed 1: coins alone give 1 and skip the misc
			// update, while coins plus an orb give 9 and run it.
			if (itemMask > 1) {
				resourceBar.UpdateMiscs( context.HasMiscNum, context.DispMiscLevel, true );
			}
			PlaySEGetItems( itemMask );
		}

		/// <summary>
		/// Plays one sound per set bit, and every non-coin kind shares the gear sound, so a mask
		/// holding orb and soul plays it twice.
		/// </summary>
		private void PlaySEDropItems(int itemMask) {

			for (int i = 0; i < (int) ItemKind.ItemKindNum; ++ i) {
				if ((itemMask & (1 << i)) != 0) {
					switch ((ItemKind) i) {
					case ItemKind.Coin:
						DRAROTEC.SysAudioPlayer.PlaySE("se_drop_coin01");
						break;
					default:
						DRAROTEC.SysAudioPlayer.PlaySE("se_drop_gear01");
						break;
					}
				}
			}
		}

		/// <summary>
		/// Follows the same per-bit rule as the drop sounds, using the collect sounds.
		/// </summary>
		private void PlaySEGetItems(int itemMask) {

			for (int i = 0; i < (int) ItemKind.ItemKindNum; ++ i) {
				if ((itemMask & (1 << i)) != 0) {
					switch ((ItemKind) i) {
					case ItemKind.Coin:
						DRAROTEC.SysAudioPlayer.PlaySE("se_drop_coin_collect01");
						break;
					default:
						DRAROTEC.SysAudioPlayer.PlaySE("se_drop_gear_collect01");
						break;
					}
				}
			}
		}
	}

}
