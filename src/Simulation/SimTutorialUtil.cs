/*
 * Checks and clears option tutorial ids held in the login data's optTutorialIds array. The
 * equipment tutorial is answered first from a separate flag.
 */
using UnityEngine;

/// <summary>
/// チュートリアルクラス
/// </summary>
namespace Simulation
{
	/// <summary>
	/// チュートリアルユーティリティ
	/// </summary>
	public class SimTutorialUtil
	{
		/// <summary>
		/// オプションチュートリアルかチェック
		/// </summary>
		public static bool IsOptionTutorial(int tutorialId)
		{
			// 装備チュートリアルが整合性の関係で別管理になっていた
			if(tutorialId == CommonTutorialID._101_EQUIP && SimParamManager.isSystemTutorialEquip)
			{
				return true;
			}

			// Without login data, only the equipment-tutorial flag can make this return true.
			if(SimParamManager.jsonLoginData == null)
			{
				return false;
			}

			for (int i = 0; i < SimParamManager.jsonLoginData.optTutorialIds.Length; ++i) 
			{
				if(SimParamManager.jsonLoginData.optTutorialIds[i] == tutorialId) 
				{
					return true;
				}
			}
			return false;
		}
		/// <summary>
		/// オプションチュートリアルを消去
		/// </summary>
		/// <param name="tutorialId">Tutorial identifier.</param>
		public static void DeleteOptionTutorial(int tutorialId)
		{
			if(SimParamManager.jsonLoginData == null)
			{
				return;
			}
			
			for (int i = 0; i < SimParamManager.jsonLoginData.optTutorialIds.Length; ++i) 
			{
				if(SimParamManager.jsonLoginData.optTutorialIds[i] == tutorialId) 
				{
					// Matches are set to 0 rather than removed, so the array keeps its length.
					// Every occurrence of the id is cleared, not only the first.
					SimParamManager.jsonLoginData.optTutorialIds[i] = 0;
				}
			}
		}

		// チュートリアルID (TutorialDef)
		public enum TUTORIAL_ID
		{
			OrbChange = TutorialDef.OPTION_ORB_EQUIP,
		}
	}
}
