using System;
using System.Linq;
using System.Reflection;
using DRAROTEC;
using Rpg;
using Rpg.Battle;
using Rpg.Battle.Command;
using Rpg.Battle.Data;
using Rpg.Battle.Transition;
using Simulation;
using UnityEngine;
using Index = Rpg.Battle.Tuple<int, int>;

namespace Game.Tests
{
	// The battle scene as the engine would hold it, headless: the scene's managers and the prefabs whose
	// parts a blank placeholder leaves short (serialized lists and records, animations), each behaviour with
	// every serialized reference set to an object of its type; the data tables the battle reads; then
	// BattleMaster, entered and progressed frame by frame as SeqBattlePlay does, up to its first stage.
	static class BattleScene
	{
		const BindingFlags AnyField = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
		static readonly Assembly Game = typeof(BattleMaster).Assembly;

		public static BattleMaster Start(int monsterLife, int monsterDefence, int hunterPower)
		{
			EngineHost.Reset();
			SysBuildSetting.isAssetBundleDisable = true;	// assets load from Resources: there are no bundles
			BattleResources.Instance.playerColor = new[] { Color.white };
			ChainComboData.Instance.comboTables = new[] { new RpgComboTable { bonus = 10 } };	// one tier, x1.0
			MonsterBaseData.Instance.effectTriggers = new EffectTrigger[0];

			var scene = new GameObject("BattleScene");
			scene.SetActive(false);
			foreach (var type in new[] { typeof(RpgNegotiator), typeof(SimParamManager), typeof(SimLoading), typeof(SimLobiSetting), typeof(TutorialFlag), typeof(RpgOperationRecognize), typeof(SysCameraClip) })
				Make(type, scene);
			new GameObject("Camera") { tag = "MainCamera" }.AddComponent<Camera>();
			var panel = new GameObject("UIPanel");
			panel.transform.parent = scene.transform;
			var panels = scene.AddComponent<SysUIPanelManager>();
			Set(panels, "_mainPanel", Make(typeof(SysUIPanel), panel));
			Set(panels, "_prefabPanel", panel);
			Fill(panels, scene);
			Make(typeof(RpgUIManager), scene);
			var buttons = scene.GetComponent<RpgIfCtrlButtons>().buttons;
			for (int i = 0; i < buttons.Length; i++)
			{
				buttons[i].buttonType = (RpgIfButtonType)(i / 4 + 1);
				buttons[i].buttonNo = i % 4 + 1;
			}
			// The scene's resource table (internal to the game): the combo widgets.
			var resources = Array.CreateInstance(Game.GetType("Rpg.RpgResource"), 3);
			var combo = new[] { typeof(RpgIfComboSet), typeof(RpgIfComboBonus), typeof(RpgIfComboGearUp) };
			for (int i = 0; i < 3; i++)
			{
				var resource = Activator.CreateInstance(resources.GetType().GetElementType());
				Set(resource, "id", i);
				Set(resource, "prefab", Prefab(combo[i], "Combo" + i));
				resources.SetValue(resource, i);
			}
			var holders = Array.CreateInstance(Game.GetType("Rpg.RpgResourceHolder"), 1);
			holders.SetValue(Activator.CreateInstance(holders.GetType().GetElementType()), 0);
			Set(holders.GetValue(0), "type", RpgResourceType.ComboEffect);
			Set(holders.GetValue(0), "resources", resources);
			Set(scene.AddComponent(Game.GetType("Rpg.RpgResourceManager")), "resourceHolders", holders);
			scene.SetActive(true);
			EngineHost.RunFrame();

			foreach (var type in new[] { typeof(SimpleFade), typeof(SlideFade), typeof(QuestTitle), typeof(HunterInfoView), typeof(HunterSubView), typeof(MonsterInfoView), typeof(MonsterSubView), typeof(BattleDamageEffect),
					typeof(ResultSuccessDetailView) })
				Prefab(type, BattleResources.CommonModelPath(type == typeof(BattleDamageEffect) ? "DamageEffect" : type.Name.Replace("View", "")));
			Prefab(typeof(BattleFieldView), BattleResources.FieldModelPath(BattleRules.Instance.fieldName));
			Prefab(typeof(Animation), BattleResources.HunterModelPath("hunter")).GetComponent<Animation>().AddClip(new AnimationClip { name = "attack", length = 0.5f }, "attack");
			Prefab(typeof(Animation), BattleResources.MonsterModelPath("monster"));
			RpgUIManager.comboCtrl.Setup();
			TutorialFlag.SetFlag(TutorialFlagType.AIMonsterActivityOff);	// the monster stands still
			SimParamManager.jsonLoginData = new SimJsonLogin();
			SimParamManager.jsonGameBaseData = new SimJsonGameBaseData { monster = new[] { new SimJsonMonsterBaseData { monsterId = 1 } } };

			var monster = new SimJsonBattleMonsterData { monsterId = 1, hp = monsterLife, power = 100, defence = monsterDefence, actionOrders = new[] { new SimJsonMonsterActionOrderData() } };
			monster.option.monsterId = 1;
			monster.option.baseModel = "monster";
			var battle = new BattleMaster(new BattleJudgment(1, new[] { new SimJsonBattleMonsterSet { monster = new[] { monster } } }), new GameObject("Root").transform, "quest", "normal", "", null);
			// One hunter, the player's, whose only move is a touch attack hitting at its first frame at damage rate 100.
			battle.EntryHunter(0, new HunterProfile {
				hunterData = new SimJsonHunterData { hp = 500, power = hunterPower }, isResponsible = true,
				option = new HunterOption { baseModel = "hunter", weaponType = BattleWeapon.Sword },
				biAttackData = new BiAttackData(new[] { new BiAttackData.ParamInfo { actionType = BiAttackData.ActionType.Attack01, buttonNo = 1, name = "attack", hitInfos = new[] { new BiAttackData.HitInfo { frame = 0 } } } },
					new[] { new BiAttackData.OptionInfo() }, new BiAttackData.TimingInfo[0], new[] { new BiAttackData.ComboInfo { actionType = BiAttackData.ActionType.Attack01, damageRate = 100 } }),
				weaponBaseData = new SimJsonGearBaseData { monsterId = 1 }, helmetBaseData = new SimJsonGearBaseData { monsterId = 2 },
				armorBaseData = new SimJsonGearBaseData { monsterId = 3 }, gauntletBaseData = new SimJsonGearBaseData { monsterId = 4 } });
			Run(battle, () => !battle.IsStoppedQuestTime);
			return battle;
		}

		// The attack command as the hunter's activity queues it on a tap of attack button 1.
		public static void Attack(BattleMaster battle)
		{
			var attack = battle.Enqueue<HunterAttack>();
			attack.Id = 0;
			attack.BiAttackIndex = new Index(0, 0);
		}

		// Frames as the battle sequence runs them, until the condition holds (at most 3000); the frames run.
		public static int Run(BattleMaster battle, Func<bool> until)
		{
			int frames = 0;
			for (; frames < 3000 && !until(); frames++)
			{
				battle.Progress();
				EngineHost.RunFrame();
			}
			return frames;
		}

		// A tap on the result screen, once it shows.
		public static void TapResult(BattleMaster battle)
		{
			ResultSuccessDetailView detail = null;
			Run(battle, () => (detail = (ResultSuccessDetailView)UnityEngine.Object.FindObjectsOfType(typeof(ResultSuccessDetailView)).FirstOrDefault()) != null);
			var screen = (SimUIButton)typeof(ResultSuccessDetailView).GetField("screen", AnyField).GetValue(detail);
			screen.eventListener.SendMessage("OnClick", SendMessageOptions.RequireReceiver);
		}

		static void Set(object target, string field, object value)
		{
			target.GetType().GetField(field, AnyField).SetValue(target, value);
		}

		static GameObject Prefab(Type type, string path)
		{
			var prefab = SysResourceLoader.Load(path).prefab;
			return ((Component)Make(type, prefab)).gameObject;
		}

		// A behaviour as a scene or prefab holds it: its serialized references set, a component on the
		// owner itself while that has none of its type, else on a child.
		static object Make(Type type, GameObject owner, int depth = 0)
		{
			if (depth > 3) return null;
			if (type.IsArray)
			{
				var array = Array.CreateInstance(type.GetElementType(), 16);
				for (int i = 0; i < array.Length; i++) array.SetValue(Make(type.GetElementType(), owner, depth), i);
				return array;
			}
			if (type == typeof(GameObject) || (typeof(Component).IsAssignableFrom(type) && !type.IsAbstract))
			{
				var go = owner;
				if (type == typeof(GameObject) || owner.GetComponents(type).Length > 0)
				{
					go = new GameObject(type.Name);
					go.transform.parent = owner.transform;
					go.AddComponent<Animation>();
				}
				if (type == typeof(GameObject)) return go;
				var component = type == typeof(Transform) ? go.transform : go.AddComponent(type);
				return type.Assembly == Game ? Fill(component, go, depth + 1) : component;
			}
			if (type.IsClass && type.IsDefined(typeof(SerializableAttribute), false) && type.Assembly == Game && type.GetConstructor(Type.EmptyTypes) != null)
				return Fill(Activator.CreateInstance(type), owner, depth + 1);
			return null;
		}

		static object Fill(object target, GameObject owner, int depth = 1)
		{
			for (var type = target.GetType(); type != null && type.Assembly == Game; type = type.BaseType)
				foreach (var f in type.GetFields(AnyField | BindingFlags.DeclaredOnly))
					if ((f.IsPublic || f.IsDefined(typeof(SerializeField))) && f.GetValue(target) == null)
						f.SetValue(target, Make(f.FieldType, owner, depth));
			return target;
		}
	}
}
