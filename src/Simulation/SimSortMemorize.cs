/*
 * Keeps the last chosen sort rule, attribute and tab for each occasion in a static dictionary,
 * keyed by the occasion name plus a suffix. Values last while the program runs but are not stored
 * anywhere else. Each Load overload reads only the values it takes and leaves a ref unchanged when
 * that key was never saved, so callers pass their defaults in.
 */
using System.Collections.Generic;

namespace Simulation
{
	/// <summary>
	/// ソート条件選択ダイアログで選んだ条件を
	/// ゲーム本体が起動している間、共通テーブルで記録する
	/// </summary>
	public class SimSortMemorize
	{
		static Dictionary<string, int> values_ = new Dictionary<string, int>();
		
		/// <summary>
		/// All three keys are always written, so omitted arguments store All and tab 0 over earlier
		/// choices.
		/// </summary>
		public static void Save(SimSortOccasion occasion, SimSortRule rule,
								SimSortAttribute attribute = SimSortAttribute.All, int selectTab = 0)
		{
			SetInt(occasion.ToString() + "_sort_rule",		(int)rule);
			SetInt(occasion.ToString() + "_sort_attribute2",(int)attribute);
			SetInt(occasion.ToString() + "_sort_tab",		selectTab);
		}
		
		public static void Load(SimSortOccasion occasion, ref SimSortRule rule)
		{
			rule		= (SimSortRule)			GetInt(occasion.ToString() + "_sort_rule",			(int)rule);
		}
		
		public static void Load(SimSortOccasion occasion, ref SimSortRule rule, ref SimSortAttribute attribute)
		{
			rule		= (SimSortRule)			GetInt(occasion.ToString() + "_sort_rule",			(int)rule);
			attribute	= (SimSortAttribute)	GetInt(occasion.ToString() + "_sort_attribute2",	(int)attribute);
		}
		
		public static void Load(SimSortOccasion occasion, ref SimSortRule rule, ref SimSortAttribute attribute, ref int selectTab)
		{
			rule		= (SimSortRule)			GetInt(occasion.ToString() + "_sort_rule",			(int)rule);
			attribute	= (SimSortAttribute)	GetInt(occasion.ToString() + "_sort_attribute2",	(int)attribute);
			selectTab	= GetInt(occasion.ToString() + "_sort_tab",			selectTab);
		}

		private static void SetInt(string key, int value)
		{
			values_[key] = value;
		}
		
		private static int GetInt(string key, int defValue)
		{
			int value;
			// A missing key yields the caller's default.
			if(false == values_.TryGetValue(key, out value)) value = defValue;
			return value;
		}
	}
}
