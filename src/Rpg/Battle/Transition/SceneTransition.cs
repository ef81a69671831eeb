/*
 * Base class for full-screen transitions that run three phases, Out, Hold and In, in that order
 * from a coroutine started in Start. Each phase resets elapsed time, sets CurrentState, fires
 * onBeforeTransition, calls the subclass Dispatch once per frame while it returns true, then fires
 * onAfterTransition. After In, the object unregisters itself and is destroyed. Create instantiates
 * a prefab by name and registers it in a static list that Get and DestroyAll search.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;
using DRAROTEC;

using Rpg.Battle.Data;

namespace Rpg.Battle.Transition
{
	/// <summary>
	/// シーン遷移
	/// </summary>
	public abstract class SceneTransition : MonoBehaviour
	{
		//--------------------------------------------------
		//列挙
		//--------------------------------------------------
		/// <summary>
		/// フェード状態
		/// </summary>
		public enum State
		{
			Out,
			Hold,
			In,
		}

		//--------------------------------------------------
		// デリゲート
		//--------------------------------------------------
		public System.Action<SceneTransition> onBeforeTransition;
		public System.Action<SceneTransition> onAfterTransition;

		//--------------------------------------------------
		// 静的メンバ変数
		//--------------------------------------------------

		private static List<SceneTransition> transitionList = new List<SceneTransition>();

		//--------------------------------------------------
		// プロパティ
		//--------------------------------------------------

		/// <summary>
		/// 現在状態プロパティ
		/// </summary>
		public State CurrentState { get; protected set; }

		//--------------------------------------------------
		// メソッド
		//--------------------------------------------------

		/// <summary>
		/// 開始とともにイベント処理を起動
		/// </summary>
		protected virtual void Start()
		{
			// The coroutine is started by method name, so renaming ExecTransition requires
			// changing this string.
			this.StartCoroutine("ExecTransition");
		}

		/// <summary>
		/// シーン遷移生成
		/// </summary>
		/// <param name="fadeName">フェード名</param>
		static public SceneTransition Create(string fadeName)
		{
			GameObject fade = null;

			string fadePath = BattleResources.CommonModelPath(fadeName);
			GameObject fadePrefab = BattleResources.Instance.GetPrefab(fadePath);
			if (fadePrefab != null)
			{
				// Instantiated on the main UI panel at the center anchor.
				fade = SysUIPanelManager.Instantiate2d(SysUIPanelId.Main, SysUIAnchorType.Center, fadePrefab);
			}

			SceneTransition fadeObj = null;
			if (fade != null)
			{
				fadeObj = fade.GetComponent<SceneTransition>();
			}

			if (fadeObj != null)
			{
				// Only objects carrying a SceneTransition component are registered; any failure
				// returns null.
				transitionList.Add(fadeObj);
			}

			return fadeObj;
		}

		/// <summary>
		/// 全トランジション破棄
		/// </summary>
		static public void DestroyAll()
		{
			foreach (SceneTransition transition in transitionList)
			{
				UnityEngine.Object.Destroy(transition.gameObject);
			}

			transitionList.Clear();
		}

		/// <summary>
		/// 生成されている有効なトランジションを取得
		/// </summary>
		static public T Get<T>() where T : SceneTransition
		{
			var type = typeof(T);

			// Matches the exact runtime type only, so a subclass of T is not found; the first
			// registered match wins.
			SceneTransition transition = transitionList.Find(p => p.GetType() == type);
			return transition as T;
		}

		/// <summary>
		/// トランジション実行前処理
		/// </summary>
		protected virtual void OnBeforeTransition()
		{
			if (this.onBeforeTransition != null)
			{
				this.onBeforeTransition(this);
			}
		}

		/// <summary>
		/// トランジション実行後処理
		/// </summary>
		protected virtual void OnAfterTransition()
		{
			if (this.onAfterTransition != null)
			{
				this.onAfterTransition(this);
			}
		}

		/// <summary>
		/// トランジション実行処理
		/// </summary>
		private IEnumerator ExecTransition()
		{
			float elapsedTime = 0.0f;

			this.CurrentState = Transition.SceneTransition.State.Out;
			this.OnBeforeTransition();
			// Dispatch first sees 0, and elapsed time grows by the frame delta after each true
			// result, so a phase that returns false at once costs no frame.
			while (this.Dispatch(elapsedTime))
			{
				elapsedTime += Time.deltaTime;
				yield return null;
			}
			this.OnAfterTransition();

			elapsedTime = 0.0f;
			this.CurrentState = Transition.SceneTransition.State.Hold;
			this.OnBeforeTransition();
			while (this.Dispatch(elapsedTime))
			{
				elapsedTime += Time.deltaTime;
				yield return null;
			}
			this.OnAfterTransition();

			elapsedTime = 0.0f;
			this.CurrentState = Transition.SceneTransition.State.In;
			this.OnBeforeTransition();
			while (this.Dispatch(elapsedTime))
			{
				elapsedTime += Time.deltaTime;
				yield return null;
			}
			this.OnAfterTransition();

			// Unregistering before destroying keeps Get from returning a destroyed transition.
			SceneTransition.transitionList.Remove(this);
			UnityEngine.Object.Destroy(this.gameObject);
		}

		/// <summary>
		/// トランジション実行メソッド
		/// </summary>
		/// <param name="elapsedTime">経過時間</param>
		protected abstract bool Dispatch(float elapsedTime);
	}
}
