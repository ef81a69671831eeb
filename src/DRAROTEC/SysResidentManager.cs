using UnityEngine;

namespace DRAROTEC
{
	/// <summary>
	/// 常駐オブジェクトのルート.
	/// Its object and everything under it survive scene loads; RpgBootstrap destroys it when the
	/// game restarts from the root scene.
	/// </summary>
	public class SysResidentManager : SysSingletonBase<SysResidentManager>
	{
		protected override void OnSingletonAwake()
		{
			DontDestroyOnLoad(gameObject);
		}
	}
}
