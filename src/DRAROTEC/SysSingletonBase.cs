using UnityEngine;

namespace DRAROTEC
{
	/// <summary>
	/// シングルトンのコンポーネント基底.
	/// The first component of a type to wake becomes the instance; instance stays null until one
	/// wakes and again once it is destroyed, so callers check it against null.
	/// </summary>
	public class SysSingletonBase<T> : MonoBehaviour where T : SysSingletonBase<T>
	{
		private static T instance_;

		public static T instance
		{
			get{ return instance_; }
		}

		/// <summary>
		/// A second component of the same type destroys itself before its OnSingletonAwake runs.
		/// </summary>
		protected void Awake()
		{
			if (instance_ != null && instance_ != this)
			{
				Destroy(this);
				return;
			}
			instance_ = (T)this;
			OnSingletonAwake();
		}

		protected void OnDestroy()
		{
			if (instance_ != this)
			{
				return;
			}
			// The instance is cleared first, so a subclass that calls OnDestroy again from its
			// OnSingletonDestroy (SimDebugMenu) returns at once.
			instance_ = null;
			OnSingletonDestroy();
		}

		protected virtual void OnSingletonAwake()
		{
		}

		protected virtual void OnSingletonDestroy()
		{
		}
	}
}
