/*
 * Exposes the appointment panel's OK and cancel buttons, set in the inspector, as read-only
 * properties.
 */
using UnityEngine;

namespace Simulation
{
    public class SimUIGuildLodgeAppointment : MonoBehaviour
	{
		[SerializeField] private SimUIButton mOkBtn;
		public SimUIButton okButton { get { return mOkBtn;} }

		[SerializeField] private SimUIButton mCancelBtn;
		public SimUIButton cancelButton { get { return mCancelBtn;} }
	}
}
