/*
 * Registers this object's UIRoot with SysCameraClip on Start and unregisters it when the singleton
 * is destroyed, in each case only if SysCameraClip exists at that moment.
 */
using UnityEngine;

namespace DRAROTEC
{
	/// <summary>
	/// 自動でUIを画面サイズに追従する設定にする.
	/// </summary>
	public class SysUIRoot : SysSingletonBase<SysUIRoot>
	{
		UIRoot uiRoot_;
		
		void Start()
		{
			uiRoot_ = GetComponent<UIRoot>();
			
			if(SysCameraClip.instance != null) SysCameraClip.instance.AddUIRoot(uiRoot_);
		}

		protected override void OnSingletonDestroy()
		{
			if (SysCameraClip.instance != null) SysCameraClip.instance.RemoveUIRoot(uiRoot_);
		}
	}
}
