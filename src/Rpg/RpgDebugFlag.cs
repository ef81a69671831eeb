/*
 * Debug flag registry. Initialize builds a debug-menu window with one toggle per flag and adds it
 * under the RPG menu. The toggle infos kept in flagInfos_ are the only storage for the flags. The
 * static getters and setters go through the singleton. A change made in code and a toggle switched
 * in the menu both notify the subscribers of the switch event. Initialize must run after
 * RpgDebugMenu has created its root window.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using DRAROTEC;

namespace Rpg
{
	// デバッグフラグ.
	public class RpgDebugFlag : SysSingletonBase<RpgDebugFlag>
	{
		public delegate void DelegateOnSwitchFlag(RpgDebugFlagType flag, bool isOn);

		/// <summary>
		/// Titles are looked up by the flag's integer value, so their order must follow the enum.
		/// </summary>
		static readonly string[] flagNames_ = new string[]
		{
			"-----------------",
			"Hunter Max",
			"No Damage",
			"Monster No Damage",
			"Show Debug Buttons",
			"Debug Battle Sequence",
			"AI Hunter Activity Off",
			"AI Monster Activity Off",
			"Disable Orb Effect",
			"Hunter No Dead",
			"Infinity Counter",
			"Monster Sudden Attack",
		};

		// デバッグフラグウィンドウ.
		SysDebugMenuWindow debugFlagWindow_;

		// デバッグフラグ変更情報.
		Dictionary<RpgDebugFlagType, SysDebugMenuInfo> flagInfos_ = new Dictionary<RpgDebugFlagType, SysDebugMenuInfo>();

		// スイッチ変更時のコールバック.
		event Action<RpgDebugFlagType, bool> cbOnSwitchFlag_ = delegate {};

		// フラグの値を取得.
		public static bool GetFlag(RpgDebugFlagType flag)
		{
			// Returns false instead of failing while the singleton does not exist.
			if (instance == null)
			{
				return false;
			}

			return instance.getFlag_(flag);
		}

		// フラグを立てる.
		public static void SetFlag(RpgDebugFlagType flag)
		{
			SetFlag(flag, true);
		}

		// フラグを落とす.
		public static void ResetFlag(RpgDebugFlagType flag)
		{
			SetFlag(flag, false);
		}

		// フラグをセットする.
		public static void SetFlag(RpgDebugFlagType flag, bool bit)
		{
			// The call is ignored while the singleton does not exist.
			if (instance == null)
			{
				return;
			}

			instance.setFlag_(flag, bit);
		}

		// フラグのスイッチを変更した時のイベントを追加.
		public void AddEventOnSwitchFlag(Action<RpgDebugFlagType, bool> func)
		{
			cbOnSwitchFlag_ += func;
		}

		// フラグのスイッチを変更した時のイベントを削除.
		public void RemoveEventOnSwitchFlag(Action<RpgDebugFlagType, bool> func)
		{
			cbOnSwitchFlag_ -= func;
		}

		// 初期化.
		public static void Initialize()
		{
			// Unlike the flag accessors, this call needs the singleton to exist and does not check
			// for null.
			instance.initialize_();
		}

		// 初期化.
		void initialize_()
		{
			debugFlagWindow_ = createDebugFlagWindow_();
			RpgDebugMenu.rootWindow.AddChildWindow("Debug Flag", debugFlagWindow_);
		}

		// デバッグフラグのウィンドウを作成.
		SysDebugMenuWindow createDebugFlagWindow_()
		{
			var window = new SysDebugMenuWindow();

			AddToggle(window, RpgDebugFlagType.HunterMax);
			AddToggle(window, RpgDebugFlagType.NoDamage);
			AddToggle(window, RpgDebugFlagType.MonsterNoDamage);
			AddToggle(window, RpgDebugFlagType.ShowDebugButtons);
			AddToggle(window, RpgDebugFlagType.DebugBattleSequence);
			AddToggle(window, RpgDebugFlagType.AIHunterActivityOff);
			AddToggle(window, RpgDebugFlagType.AIMonsterActivityOff);
			AddToggle(window, RpgDebugFlagType.DisableOrbEffect);
			AddToggle(window, RpgDebugFlagType.HunterNoDead);
			AddToggle(window, RpgDebugFlagType.InfinityCounter);
			AddToggle(window, RpgDebugFlagType.MonsterSuddenAttack);
			return window;
		}

		// フラグの値を取得.
		bool getFlag_(RpgDebugFlagType flag)
		{
			// Throws KeyNotFoundException for any flag that no AddToggle call registered.
			return flagInfos_[flag].boolValue;
		}

		// フラグをセットする.
		void setFlag_(RpgDebugFlagType flag, bool bit)
		{
			// Returns early when the value is unchanged, so subscribers hear only about real
			// changes.
			if (getFlag_(flag) == bit)
			{
				return;
			}

			flagInfos_[flag].boolValue = bit;
			cbOnSwitchFlag_(flag, bit);
		}

		// フラグを変更した時のコールバック.
		void cbChange_(SysDebugMenuInfo info)
		{
			// userParam carries the flag passed to window.AddToggle, which maps the menu toggle
			// back to its flag.
			var flag = (RpgDebugFlagType)info.userParam;
			cbOnSwitchFlag_(flag, info.boolValue);
		}

		// フラグのタイトルを取得.
		string getTitle_(RpgDebugFlagType flag)
		{
			return flagNames_[(int)flag];
		}

		// スイッチを登録.
		void AddToggle(SysDebugMenuWindow window, RpgDebugFlagType flag, bool defaultToggle = false)
		{
			// defaultToggle is the flag's starting value; every call shown leaves it false.
			var info = window.AddToggle(getTitle_(flag), p => cbChange_(p), defaultToggle, flag);
			flagInfos_[flag] = info;
		}
	}
}
