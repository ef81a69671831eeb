/*
 * Debug overlay and cheat controls for a running battle, reached through the static Instance.
 * Every frame, Update does three things. It forces the player's burst gauges full when a HunterMax
 * flag is set. It overwrites monster name labels with the readout chosen in the monster info menu.
 * It then turns button clicks latched by OnGUI into damage commands or life refills, and applies
 * held key combinations. OnGUI draws the buttons, status toggles and per-NPC guard counts only
 * while the ShowDebugButtons flag is on. battleMaster must be assigned before the first Update,
 * since both Update and OnGUI read it without a null check.
 */
using System;
using UnityEngine;
using Rpg.Battle.Command;

namespace Rpg.Battle{
    /// <summary>
    /// Developer overlay for battles. OnGUI latches the button flags and Update acts on them the
    /// next frame and clears them, so a click fires its command once.
    /// </summary>
    public class BattleDebugger : MonoBehaviour{
		/// <summary>
		/// Click latches that OnGUI sets and Update consumes; the four hunterKill flags target
		/// battlers 0 to 3.
		/// </summary>
		private bool monsterKill;
		private bool hunterKill00;
		private bool hunterKill01;
		private bool hunterKill02;
		private bool hunterKill03;
		private bool monsterRecovery;
		private bool hunterReconeryAll;

        /// <summary>
        /// Toggle states are kept in fields across frames, because GUILayout.Toggle only returns
        /// the new state when it is given the old one.
        /// </summary>
        private bool checkGearBurstRate;
		private bool showMonsterStatus;
		private bool showHunterStatus;
		
		private float chainComboNum = 0.0f;
		/// <summary>
		/// One scroll position is shared by every monster's status view, while each hunter gets its
		/// own entry from the four-entry array below.
		/// </summary>
		private Vector2 scrollPosition;
		private Vector2[] scrollHunterPosition = new Vector2[4];
		
        //デバッグ用構造体
        public HunterDebugInfo[] hunterDebugInfo = new HunterDebugInfo[4];
        //デバッグの構造体の情報
        public struct HunterDebugInfo
        {
            public int NPCHunterPerNormalGuard;
            public int NPCHunterPerJustGuard;
            public string npcCurrentAI;
        }
         
        
		private void Awake() {
			// The last debugger to wake becomes the global Instance.
			Instance = this;
		}
 
        /// <summary>
        /// バトルマスター
        /// </summary>
        public BattleMaster battleMaster { get; set; }

        /// <summary>
        /// インスタンス
        /// </summary>
        public static BattleDebugger Instance { get; private set; }
		
		private void OnDestroy(){
			Instance = null;
		}
		
		void Update(){

            SetHunterStatusForcibly();
            SetMonsterStatusForcibly();


			if(this.monsterKill){
				// Kills go through the battle master's command queue: Enqueue hands back the
				// queued command, and its fields are filled in afterwards. The recovery buttons
				// below instead write Life directly.
				MonsterDamage md = this.battleMaster.Enqueue<MonsterDamage>();
				md.AttackerId = 0;
				md.Life = 0;
				md.Damage = 9999;
			}
			
			if(this.hunterKill00)
			{
				HunterDamage hd = this.battleMaster.Enqueue<HunterDamage>();
				hd.TargetId = 0;
				hd.Life = 0;
				hd.Damage = 9999;
			}
			if(this.hunterKill01)
			{
				HunterDamage hd = this.battleMaster.Enqueue<HunterDamage>();
				hd.TargetId = 1;
				hd.Life = 0;
				hd.Damage = 9999;
			}
			if(this.hunterKill02)
			{
				HunterDamage hd = this.battleMaster.Enqueue<HunterDamage>();
				hd.TargetId = 2;
				hd.Life = 0;
				hd.Damage = 9999;
			}
			if(this.hunterKill03)
			{
				HunterDamage hd = this.battleMaster.Enqueue<HunterDamage>();
				hd.TargetId = 3;
				hd.Life = 0;
				hd.Damage = 9999;
			}
			// Refills to MaxLife at once; when MonsterCommon is null nothing happens.
			if (monsterRecovery) {
				MonsterCommonStatus ms = this.battleMaster.MonsterCommon;
				
				if(ms != null) {
					ms.Life = ms.MaxLife;
				}
			}
			if (hunterReconeryAll) {
				foreach (Hunter hunter in this.battleMaster.HunterList)
				{
					hunter.Status.Life = hunter.Status.MaxLife;
				}
			}
			// All latches are cleared together because OnGUI ors into them and can run for several
			// GUI events in one frame; without this reset a single click would repeat its command
			// every frame.
			monsterKill = hunterKill00 = hunterKill01 = hunterKill02 = hunterKill03 = monsterRecovery = hunterReconeryAll = false;

			// Held keys act on every frame they stay down. With Space and L, F1 to F4 take 1 life
			// from battlers 0 to 3, and F5 takes 1 from every hunter. Space with K adds 1 to every
			// hunter, and M and N move monster life by 10. For example, holding Space, L and F1
			// for 30 frames takes hunter 0 from 100 to 70, and Life never goes below 0.
			if (Input.GetKey(KeyCode.Space)) {
				if (Input.GetKey(KeyCode.L)) {
					if (Input.GetKey(KeyCode.F1)) {
							{
								Hunter h0 = this.battleMaster.GetBattler(0) as Hunter;
								h0.Status.Life = Mathf.Max(0, h0.Status.Life - 1);
							}
					}
					if (Input.GetKey(KeyCode.F2)) {
							{
								Hunter h1 = this.battleMaster.GetBattler(1) as Hunter;
								h1.Status.Life = Mathf.Max(0, h1.Status.Life - 1);
							}
					}
					if (Input.GetKey(KeyCode.F3)) {
							{
								Hunter h2 = this.battleMaster.GetBattler(2) as Hunter;
								h2.Status.Life = Mathf.Max(0, h2.Status.Life - 1);
							}
					}
					if (Input.GetKey(KeyCode.F4)) {
							{
								Hunter h3 = this.battleMaster.GetBattler(3) as Hunter;
								h3.Status.Life = Mathf.Max(0, h3.Status.Life - 1);
							}
					}
					if (Input.GetKey(KeyCode.F5)) {
						foreach (Hunter hunter in this.battleMaster.HunterList) {
							hunter.Status.Life = Mathf.Max(0, hunter.Status.Life - 1);
						}
					}
				}
				if (Input.GetKey(KeyCode.K)) {
					foreach (Hunter hunter in this.battleMaster.HunterList) {
						// Capped at MaxLife, so a hunter at 99 of 100 reaches 100 and then stays
						// there however long K is held.
						hunter.Status.Life = Mathf.Min(hunter.Status.Life + 1, hunter.Status.MaxLife);
					}
				}

				if (Input.GetKey(KeyCode.M)) {
					MonsterCommonStatus ms = this.battleMaster.MonsterCommon;
					if(ms != null) {
						// Clamped at 0: a monster at 25 goes to 15, 5 and then 0 over three held
						// frames.
						ms.Life = Mathf.Max(0, ms.Life - 10);
					}
				}
				if (Input.GetKey(KeyCode.N)) {
					MonsterCommonStatus ms = this.battleMaster.MonsterCommon;
					if(ms != null) {
						ms.Life = Mathf.Min(ms.Life + 10, ms.MaxLife);
					}
				}

			}
		}

        /// <summary>
        /// Only the hunter whose status IsMyOwn is touched. With either the debug or the tutorial
        /// HunterMax flag set, all four gear burst gauges are set to their capacity every frame, so
        /// whatever a burst spends is back in full by the next Update.
        /// </summary>
        private void SetHunterStatusForcibly()
		{
			foreach (Hunter hunter in this.battleMaster.HunterList){
				var status = hunter.Status;
                
                if (status.IsMyOwn)
                {
                     if(RpgDebugFlag.GetFlag(RpgDebugFlagType.HunterMax) || TutorialFlag.GetFlag(TutorialFlagType.HunterMax))
                    {
                        status.SetBurstGauge(GearType.Weapon, status.GetBurstCapacity(GearType.Weapon));
                        status.SetBurstGauge(GearType.Helmet, status.GetBurstCapacity(GearType.Helmet));
                        status.SetBurstGauge(GearType.Armor, status.GetBurstCapacity(GearType.Armor));
                        status.SetBurstGauge(GearType.Gauntlet, status.GetBurstCapacity(GearType.Gauntlet));
                    }
                }
			}
		}
		
		/// <summary>
		/// Replaces each monster's displayed name with a readout picked by the monster info menu's
		/// current type: its attack order id, a sub-action tag or its ground state. Every branch
		/// writes the name, so it is overwritten every frame, and any other type blanks it.
		/// </summary>
		private void SetMonsterStatusForcibly()
		{
			foreach(var monster in this.battleMaster.MonsterList){
				var status = monster.Status;
                
				switch (Debug.MonsterInfoMenu.NowInfoType) {

				case Debug.MonsterInfoMenu.InfoType.AI:
					monster.View.Name = string.Format("Low level: {0}", status.OrderAttackId);
					break;

				case Debug.MonsterInfoMenu.InfoType.Action:
					switch (monster.Status.SubAction) {
					// Both weak point sub-actions share one label; sub-actions not listed here
					// clear the name.
					case MonsterActionDef.MONSTER_SUBACTION_WEAKPOINT: case MonsterActionDef.MONSTER_SUBACTION_WEAKPOINT_CHANCE:	monster.View.Name = "WeakPoint";	break;
					case MonsterActionDef.MONSTER_SUBACTION_TRAPPING:			monster.View.Name = "Trap";			break;
					case MonsterActionDef.MONSTER_SUBACTION_COUNTER:			monster.View.Name = "Counter";		break;
					default:		monster.View.Name = string.Empty;	break;
					}
					break;

				case Debug.MonsterInfoMenu.InfoType.Position:
					monster.View.Name = monster.Status.IsGround ? "On Ground" : "Not Ground";
					break;

				default:
					monster.View.Name = string.Empty;
					break;
				}
			}
		}
 
		void OnGUI(){
            GUIStyleState gss = new GUIStyleState();
            GUIStyle gs = new GUIStyle();
            gs.fontSize = 15;
            gss.textColor = new Color(1.0f, 0.0f, 1.0f, 1.0f);
            gs.normal = gss;

            GUIStyle gs2 = new GUIStyle();
            gs2.fontSize = 20;
            gss.textColor = new Color(0.5f, 0.16f, 0.9f, 1.0f);
            gs2.normal = gss;

            MonsterCommonStatus ms = this.battleMaster.MonsterCommon;
            HunterStatus hs = null;
			
			// The loop has no break, so if several hunters report IsMyOwn the last one in the list
			// wins. hs stays null when none does, and the burst rate readout is then skipped.
			foreach (var hunter in this.battleMaster.HunterList){
                if (hunter.Status.IsMyOwn)
                {
                    hs = hunter.Status;
                }
			}

            //debug表示
		    if(RpgDebugFlag.GetFlag(RpgDebugFlagType.ShowDebugButtons))
		    {

	            // Everything drawn from here to the closing EndArea sits under the
	            // ShowDebugButtons flag. The NPC boxes stack from 200 px above the bottom edge in
	            // 50 px steps, so on a 1080 px screen they start at y 880, 930, 980 and 1030,
	            // right-aligned and 200 wide.
	            for (int i = 0; i < hunterDebugInfo.Length; i++) {
	                GUILayout.BeginArea(new Rect(Screen.width - 200, i* 50+(Screen.height-200), 200, 100));

	                GUILayout.Label("NPC"+i+" : Just:" + hunterDebugInfo[i].NPCHunterPerJustGuard + " Normal:" + hunterDebugInfo[i].NPCHunterPerNormalGuard, gs); 
	                GUILayout.Label(hunterDebugInfo[i].npcCurrentAI, gs);
	                GUILayout.EndArea();
	            }

			
	   		var displayWidth = Screen.width;
			var displayHeight = Screen.height;
	        // Right-hand button column, 150 wide starting at y 60. Its five 50 px buttons, 20 px
	        // gap and two 60 px buttons take 390 of its 500 px.
	        GUILayout.BeginArea(new Rect(displayWidth - 150, 60, 150, 500));
			
			// GUILayout.Button is true only on the event of the click, so the flags are latched
			// until Update runs the command.
			monsterKill |= GUILayout.Button("monsterKill", GUILayout.Height(50));
			hunterKill00 |= GUILayout.Button("hunterKill00", GUILayout.Height(50));
			hunterKill01 |= GUILayout.Button("hunterKill01", GUILayout.Height(50));
			hunterKill02 |= GUILayout.Button("hunterKill02", GUILayout.Height(50));
			hunterKill03 |= GUILayout.Button("hunterKill03", GUILayout.Height(50));
			GUILayout.Space(20);
			
			monsterRecovery |= GUILayout.Button("monsterRecovery", GUILayout.Height(60));
			hunterReconeryAll |= GUILayout.Button("hunterRecoveryAll", GUILayout.Height(60));
			
			GUILayout.EndArea();
			
			// The toggle and status area fills the screen except the right 200 px and the bottom
			// 100 px, keeping it clear of the button column and the NPC boxes.
			GUILayout.BeginArea(new Rect(0, 0, displayWidth - 200, displayHeight - 100));
			
            checkGearBurstRate = GUILayout.Toggle(checkGearBurstRate, "GearBurstRate");
			showMonsterStatus = GUILayout.Toggle(showMonsterStatus, "ShowMonsterState");
			showHunterStatus = GUILayout.Toggle(showHunterStatus, "ShowHunterStatus");
			
			//ハンターのゲージ確認用
            if (checkGearBurstRate && hs != null)
            {
                GUILayout.Label("Weapon : " + hs.GetBurstRate(GearType.Weapon), gs);
                GUILayout.Label("Helmet：" + hs.GetBurstRate(GearType.Helmet), gs);
                GUILayout.Label("Armor：" + hs.GetBurstRate(GearType.Armor), gs);
                GUILayout.Label("Gauntlet：" + hs.GetBurstRate(GearType.Gauntlet), gs);
            }	

			
			//モンスターステータスの確認
			if (showMonsterStatus) {
				// One block is drawn per monster, but HP and Stun come from the shared
				// MonsterCommon status, so every block shows the same values for those two.
				foreach (var monster in this.battleMaster.MonsterList) {

					GUILayout.Label("■Monster"+monster.Id+"■", gs2);

					scrollPosition = GUILayout.BeginScrollView(scrollPosition);
	                GUILayout.Box("HP："+ms.Life+"/"+ms.MaxLife, gs);
	                GUILayout.Label("Stun：" + ms.StunRate, gs);
	                GUILayout.Label("Power : " + monster.Power, gs);
	                GUILayout.Label("Defence : " + monster.Defence, gs);
	                GUILayout.Label("Critical : " + monster.Critical, gs);
	                GUILayout.Label("PoisonTolerance : " + monster.PoisonTolerance, gs);
	                GUILayout.Label("BlindTolerance : " + monster.BlindTolerance, gs);
	                GUILayout.Label("AngryTolerance : " + monster.AngryTolerance, gs);
	                GUILayout.Label("StruggleTolerance : " + monster.StruggleTolerance, gs);
	                GUILayout.Label("StunTolerance : " + monster.StunTolerance, gs);
	                GUILayout.Label("SleepTolerance : " + monster.SleepTolerance, gs);
	                GUILayout.Label("FlamesTolerance : " + monster.FlamesTolerance, gs);
	                GUILayout.Label("FreezeTolerance : " + monster.FreezeTolerance, gs);
	                GUILayout.Label("BindTolerance : " + monster.BindTolerance, gs);
	                GUILayout.Label("ShockTolerance : " + monster.ShockTolerance, gs);
	                GUILayout.Label("Attribute : " + monster.Attribute, gs);
					GUILayout.EndScrollView();

				}
			}
			
			//ハンターステータスの確認
			if (showHunterStatus) {
				
				// Hunter Power and Defence are computed against the leader monster, so the readout
				// reflects that matchup.
				Monster leaderMonster = this.battleMaster.LeaderMonster;

				// count pairs each hunter, in list order, with its own entry in
				// scrollHunterPosition.
				var count = 0;
				foreach(var hunter in this.battleMaster.HunterList) {

					GUILayout.Label("■Hunter"+hunter.Id+"■", gs2);
					scrollHunterPosition[count] = GUILayout.BeginScrollView(scrollHunterPosition[count]);
					GUILayout.Box("HP："+hunter.Status.Life+"/"+hunter.Status.MaxLife, gs);
	                GUILayout.Label("Power : " + hunter.Power(leaderMonster), gs);
	                GUILayout.Label("Defence : " + hunter.Defence(leaderMonster), gs);
	                GUILayout.Label("Critical : " + hunter.Critical, gs);
	                GUILayout.Label("AddStunRate : " + hunter.AddStunRate, gs);
	                GUILayout.Label("PowFire : " + hunter.PowFire, gs);
	                GUILayout.Label("PowWater : " + hunter.PowWater, gs);
	                GUILayout.Label("PowWood : " + hunter.PowWood, gs);
	                GUILayout.Label("PowLight : " + hunter.PowLight, gs);
	                GUILayout.Label("PowDark : " + hunter.PowDark, gs);
	                GUILayout.Label("DefFire : " + hunter.DefFire, gs);
	                GUILayout.Label("DefWater : " + hunter.DefWater, gs);
	                GUILayout.Label("DefWood : " + hunter.DefWood, gs);
	                GUILayout.Label("DefLight : " + hunter.DefLight, gs);
	                GUILayout.Label("DefDark : " + hunter.DefDark, gs);
					GUILayout.EndScrollView();

					count++;
				}
            }			

            GUILayout.EndArea();

        }
    }

 	 }
}
