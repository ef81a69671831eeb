/*
 * Lightweight component container that keeps plain objects in a list, caches each one's public
 * instance methods by reflection, and dispatches calls to them by method name. Components are
 * identified by exact runtime type, at most one per type. Lookups walk the list from the newest
 * component back to the oldest, so a later component's method hides an earlier one's method of the
 * same name.
 */
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Collections.Generic;

namespace Rpg
{
	/// <summary>
	/// 軽量コンポーネントパターンの底クラス
	/// </summary>
	public abstract class TinyBehaviour
	{
		//--------------------------------------------------
		// 構造
		//--------------------------------------------------

		/// <summary>
		/// 軽量コンポーネント定義
		/// </summary>
		protected class TinyComponent
		{
			public object target;
			/// <summary>
			/// Method list cached when the component is added; lookups search only this array.
			/// </summary>
			public MethodInfo[] methodInfos;

			public TinyComponent(object target, MethodInfo[] methodInfos)
			{
				this.target = target;
				this.methodInfos = methodInfos;
			}
		}

		/// <summary>
		/// キャッシュ用
		/// </summary>
		protected struct TinyMethod
		{
			public string name;
			public object target;
			public MethodInfo main;
			/// <summary>
			/// Optional companion method found on the same component under methodName followed by
			/// optionName. It is null when no option name is given or no such method exists.
			/// </summary>
			public MethodInfo option;
		}

		//--------------------------------------------------
		// メンバ変数
		//--------------------------------------------------

		/// <summary>
		/// 軽量コンポーネントリスト
		/// </summary>
		protected List<TinyComponent> components = new List<TinyComponent>();

		//--------------------------------------------------
		// メソッド
		//--------------------------------------------------

		/// <summary>
		/// 軽量コンポーネント追加
		/// </summary>
		/// <param name="target">軽量コンポーネント自身</param>
		public void AddComponent(object target)
		{
			var type = target.GetType();

			// A second object of an already registered type is ignored, and the first one stays.
			if (this.components.FindIndex(p => p.target.GetType() == type) < 0)
			{
				this.components.Add(new TinyComponent(target, this.GetComponentMethods(target)));
			}
		}

		/// <summary>
		/// 軽量コンポーネント削除
		/// </summary>
		/// <typeparam name="T">コンポーネントの型(クラスのみ)</typeparam>
		public void RemoveComponent<T>() where T : class
		{
			var type = typeof(T);

			// Exact type match, so T must be the component's runtime class, not a base class or
			// interface.
			var index = this.components.FindIndex(p => p.target.GetType() == type);
			if (index != -1)
			{
				this.components.RemoveAt(index);
			}
		}

		/// <summary>
		/// 軽量コンポーネント取得
		/// </summary>
		/// <typeparam name="T">コンポーネントの型(クラスのみ)</typeparam>
		public T GetComponent<T>() where T : class
		{
			var type = typeof(T);

			var index = this.components.FindIndex(p => p.target.GetType() == type);
			return index >= 0 ? this.components[index].target as T : null;
		}

		/// <summary>
		/// メソッド呼出
		/// </summary>
		/// <param name="methodName">メソッド名</param>
		/// <param name="args">引数</param>
		public object SendMessage(string methodName, params object[] args)
		{
			// Example: with A added before B and both defining OnIdle, only B's OnIdle runs.
			// Returns the invoked method's result, or null when no component has the name.
			for (int i = this.components.Count - 1; i >= 0; i--)
			{
				TinyComponent component = this.components[i];
				MethodInfo info = this.GetMethod(methodName, component);
				if (info != null)
				{
					return info.Invoke(this.components[i].target, args);
				}
			}

			return null;
		}

		#region サブクラス用
		/// <summary>
		/// メソッド情報取得(各クラス共通)
		/// </summary>
		protected virtual MethodInfo[] GetComponentMethods(object target)
		{
			var type = target.GetType();

			return type.GetMethods(BindingFlags.Instance | BindingFlags.Public);
		}

		/// <summary>
		/// メソッドの取得
		/// </summary>
		/// <param name="methodName">メソッド名</param>
		/// <param name="optionName">サブメソッド名</param>
		/// <param name="start">検索開始位置</param>
		/// <param name="method">メソッド情報</param>
		protected bool GetMethod(string methodName, string optionName, int start, ref TinyMethod method)
		{
			// start is an index into components, searched downward to 0 as in SendMessage.
			for (int i = start; i >= 0; i--)
			{
				TinyComponent component = this.components[i];
				MethodInfo info = this.GetMethod(methodName, component);
				if (info != null)
				{
					method.name = methodName;
					method.target = component.target;
					method.main = info;
					method.option = string.IsNullOrEmpty(optionName) ? null : this.GetMethod(methodName + optionName, component);

					return true;
				}
			}

			return false;
		}

		protected MethodInfo GetMethod(string methodName, TinyComponent component)
		{
			if (component.methodInfos != null)
			{
				// Matches by name only: with overloads, the first in the cached array is chosen
				// whatever the arguments.
				MethodInfo method = Array.Find(component.methodInfos, info => info.Name.Equals(methodName));
				if (method != null)
				{
					return method;
				}
			}

			return null;
		}
		#endregion
	}

}
