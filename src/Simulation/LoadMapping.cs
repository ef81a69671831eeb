using System;

namespace Simulation
{
	/// <summary>
	/// ビューが使うデータの対応付け (キーと JSON ファイル)
	/// </summary>
	[AttributeUsage(AttributeTargets.Class)]
	public class LoadMapping : Attribute
	{
		// キー
		public string key;
		// JSON ファイル
		public string json;
	}
}
