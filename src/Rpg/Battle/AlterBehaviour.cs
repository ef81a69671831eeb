/*
 * Tracks one switchable battle behaviour for a battler. Callers set Check, and each Update turns a
 * change in Check into a single OnActivate or OnInactivate call, then calls OnActive or OnInactive
 * every time. Subclasses override the virtual hooks, and the generic form adds a value-type
 * Factor.
 */
using UnityEngine;

namespace Rpg.Battle {
	public class AlterBehaviour {

		private enum Phase { None=0, Inactive, Active }

		private Phase phase;

		private bool needUpdate = true;
		private bool check;
		private bool updateCheck;

		public AlterBehaviour() {
		}

		public bool IsOnlyDirty { get; protected set; }

		public bool NeedUpdate {
			get { return needUpdate; }
			set { needUpdate = value; }
		}

		public bool Check {
			get { return check; }
			set {
				// NeedUpdate is raised when Check changes, or on any assignment of true unless
				// IsOnlyDirty is set. For example, with IsOnlyDirty false, setting true while
				// already true makes the next Update call OnActivate again; with IsOnlyDirty true
				// it does not.
				NeedUpdate = NeedUpdate || (!IsOnlyDirty && value) || check != value;
				check = value;
				updateCheck = true;
			}
		}

		/// <summary>
		/// Phase is not cleared, so after Reset the next Update on an already-updated behaviour
		/// calls OnInactivate.
		/// </summary>
		public void Reset() {
			needUpdate = true;
			check = false;
			updateCheck = false;
		}

		public void SendMessage( BattleMaster battleMaster, Battler battler, int message, object param ) {
			if ( Check )
				OnReceiveMessage( battleMaster, battler, message, param );
		}

		public bool Update( BattleMaster battleMaster, Battler battler, object param=null ) {
			if ( updateCheck ) {
				OnUpdateCheck( battleMaster, battler, param );
				updateCheck = false;
			}

			// Phase None marks the first Update, which always enters this block; on that pass an
			// unchecked behaviour goes to Inactive without OnInactivate.
			if ( NeedUpdate || phase==Phase.None ) {
				if ( Check ) {
					OnActivate( battleMaster, battler, param );
					phase = Phase.Active;
				} else {
					if ( phase!=Phase.None )
						OnInactivate( battleMaster, battler, param );
					phase = Phase.Inactive;
				}
				needUpdate = false;
			}

			return phase==Phase.Active ? OnActive( battleMaster, battler, param ) : OnInactive( battleMaster, battler, param );
		}

		protected virtual void OnReceiveMessage( BattleMaster battleMaster, Battler battler, int message, object param ) {
		}

		protected virtual void OnUpdateCheck( BattleMaster battleMaster, Battler battler, object param ) {
		}

		protected virtual void OnInactivate( BattleMaster battleMaster, Battler battler, object param ) {
		}

		protected virtual bool OnInactive( BattleMaster battleMaster, Battler battler, object param ) {
			return false;
		}

		protected virtual void OnActivate( BattleMaster battleMaster, Battler battler, object param ) {
		}

		protected virtual bool OnActive( BattleMaster battleMaster, Battler battler, object param ) {
			return true;
		}
	}

	public class AlterBehaviour<T> : AlterBehaviour where T : struct {
		public T Factor { get; private set; }
		public AlterBehaviour( T factor, bool isOnlyDirty=false ) {
			Factor = factor;
			IsOnlyDirty = isOnlyDirty;
		}
	}
}
