/*
 * Shows the build's romVersion, which Setup passes to the version setter, and that setter prefixes
 * it with "Ver：" in the label.
 */
using UnityEngine;
using DRAROTEC;

namespace Simulation
{
	/// <summary>
	/// タイトルバージョン
	/// </summary>
	public class SimUITitleVersion : MonoBehaviour
	{
		//************************************************************
		// インスペクタ変数
		//------------------------------------------------------------
		[SerializeField]
		private UILabel		_labelVersion;	//!< バージョン
		[SerializeField]
		private UILabel		_labelCopyRight;	//!< コピーライト

		//************************************************************
		// プロパティ
		//------------------------------------------------------------
		public string version			{ set { _labelVersion.text = "Ver：" + value; } }

		//************************************************************
		// メソッド
		//------------------------------------------------------------
		public void Setup()
		{
			// SimSeqTitleTop calls this once right after it instantiates the panel.
			version	= SysBuildSetting.romVersion;
		}
	}
}
