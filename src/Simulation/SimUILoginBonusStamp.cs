/*
 * Exposes the stamp sprite; the view creates the stamp hidden, and the window activates it to show
 * it.
 */
using UnityEngine;

namespace Simulation
{
	/// <summary>
	/// ログインボーナスのスタンプUI.
	/// </summary>
	public class SimUILoginBonusStamp : MonoBehaviour
	{
		[SerializeField] UISprite _sprStampGet;
		#region プロパティ
		public UISprite sprStampGet { get { return _sprStampGet; } }
		#endregion
	}
}
