/*
 * Holds the support dialog's account id label and its two buttons, exposing the buttons and
 * writing the account id into the label through Setup.
 */
using UnityEngine;
using DRAROTEC;

namespace Simulation
{
	public class SimUIOptionSupport : MonoBehaviour
	{
		[SerializeField]
		UILabel _labelAccountId = null;
		[SerializeField]
		SimUIButton _buttonCopyId = null;
		[SerializeField]
		SimUIButton _buttonSupport = null;
		
		public string accountId{ set{ _labelAccountId.text = value; } }
		public SimUIButton buttonCopyId{get{return _buttonCopyId;}}
		public SimUIButton buttonSupport{get{return _buttonSupport;}}
		
		public void Setup( string accountId)
		{
			this.accountId = accountId;
		}
	}
}
