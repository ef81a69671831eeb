/*
 * Battle HUD component that shows floating damage numbers, an attribute icon with a message, and
 * queued buff and debuff labels. The StatusUp and StatusDown setters queue status texts, and
 * Update shows at most one per frame, each more than minStatusTime after the previous one. It
 * draws these labels from two banks and returns them once their animation stops. Awake must run
 * before the setters, which drop values while the queue does not exist yet.
 */
using UnityEngine;
using DRAROTEC;

namespace Rpg.Battle {
	public class CommonInfoView : MonoBehaviour {
		[SerializeField]
		private DamageLabel[]			dispDamages;
		[SerializeField]
		private AttrIconInfo			attrIcon;
		[SerializeField]
		private BuffStatus[]			dispStatusUps;
		[SerializeField]
		private BuffStatus[]			dispStatusDowns;
		[SerializeField]
		private float					minStatusTime		= 0.5f;		// 次のバフ表示するまでの時間
		[SerializeField]
		private Rect					scatterRange;
		
		
		/// <summary>
		/// Indexed by attribute number: slot 0 is null, so ShowAttrIcon hides the icon for it, and
		/// slots 1 to 5 hold a sprite name and its localized message.
		/// </summary>
		private string[][]						attrDatas;
		private ObjectBank<BuffStatus>			statusUpBank;
		private ObjectBank<BuffStatus>			statusDownBank;
		private System.Collections.Generic.Queue<Tuple<bool,string>>	statusQueue;
		private float							passStatusTime		= 0.0f;
		/// <summary>
		/// Index of the damage label to reuse next, wrapping to 0 after the last one.
		/// </summary>
		private int								damageId			= 0;
		
		
		private static readonly string[]	statusUpAnim = new string[]{
			"status_up_1",
			"status_up_2",
			"status_up_3",
			"status_up_4",
			"status_up_5"
		};

		private static readonly string[]	statusDownAnim = new string[]{
			"status_down_1",
			"status_down_2",
			"status_down_3",
			"status_down_4",
			"status_down_5"
		};
		
		
		public Transform	CachedTrans		{ get; private set; }

		public string StatusUp{
			set {
				if( statusQueue != null ) {
					statusQueue.Enqueue( new Tuple<bool,string>(true, value) );
				}
			}
		}
		public string StatusDown{
			set {
				if( statusQueue != null ) {
					statusQueue.Enqueue( new Tuple<bool,string>(false, value) );
				}
			}
		}
		
		
		protected virtual void Awake(){
			CachedTrans = transform;
			
			attrDatas	= new string[][]{
				null,
				new string[]{ "spr_attribute_fire", SysTextData.GetText("battle_msg_hunter_attr_fire") },
				new string[]{ "spr_attribute_water", SysTextData.GetText("battle_msg_hunter_attr_water") },
				new string[]{ "spr_attribute_wood", SysTextData.GetText("battle_msg_hunter_attr_wood") },
				new string[]{ "spr_attribute_light", SysTextData.GetText("battle_msg_hunter_attr_light") },
				new string[]{ "spr_attribute_dark", SysTextData.GetText("battle_msg_hunter_attr_dark") }
			};

			System.Action<BuffStatus> resetStatus = (BuffStatus buffStatus) => { buffStatus.root.SetActive(false); };
			statusUpBank	= new ObjectBank<BuffStatus>( dispStatusUps, resetStatus );
			statusDownBank	= new ObjectBank<BuffStatus>( dispStatusDowns, resetStatus );
			// Sized to the total number of status labels, though the queue can still grow beyond
			// that.
			statusQueue		= new System.Collections.Generic.Queue<Tuple<bool,string>>(dispStatusUps.Length+dispStatusDowns.Length);
		}
		
		
		protected virtual void Update() {
			passStatusTime += Time.deltaTime;
			// passStatusTime keeps growing while nothing is queued, so after a pause the first
			// entry shows as soon as it is queued.
			if( statusQueue.Count > 0 && passStatusTime > minStatusTime ) {
				Tuple<bool,string>	set = statusQueue.Peek();
				
				BuffStatus buffStatus = null;
				string		playAnim = null;
				if( set.Value1 ) {
					// The animation is picked from the count in use before taking a label: with 2
					// up labels active the new one plays status_up_3, and with 4 or more it plays
					// status_up_5.
					playAnim = statusUpAnim[ Mathf.Clamp( statusUpBank.UsedCount, 0, statusUpAnim.Length-1 ) ];
					buffStatus = statusUpBank.Get();
				}else{
					playAnim = statusDownAnim[ Mathf.Clamp( statusDownBank.UsedCount, 0, statusDownAnim.Length-1 ) ];
					buffStatus = statusDownBank.Get();
				}
				// If the bank yields no label, the entry stays queued and the timer is not reset,
				// so it is retried each frame.
				if( buffStatus != null && playAnim != null ) {
					buffStatus.root.SetActive( true );
					buffStatus.label.text = set.Value2;
					buffStatus.anim.Rewind();
					buffStatus.anim.Play( playAnim );
					statusQueue.Dequeue();
					passStatusTime = 0.0f;
				}
			}
			
			// Labels whose animation has stopped go back to their bank, which frees them and
			// lowers UsedCount for the next pick.
			statusUpBank.ForEach( (BuffStatus buffStatus)=>{ if( !buffStatus.anim.isPlaying ){ statusUpBank.Back(buffStatus); } } );
			statusDownBank.ForEach( (BuffStatus buffStatus)=>{ if( !buffStatus.anim.isPlaying ){ statusDownBank.Back(buffStatus); } } );
		}
		
		protected virtual void OnEnable() {
			attrIcon.root.SetActive(false);
		}
		
		
		public void DispDamage(string animName, string strVal) {
			if( damageId < dispDamages.Length ) {
				// The position is uniform inside scatterRange: with x = -50 and width 100 the
				// label lands anywhere from -50 to 50 horizontally.
				dispDamages[damageId].root.localPosition = new Vector3( scatterRange.x+scatterRange.width*Random.value, scatterRange.y+scatterRange.height*Random.value, 0.0f );
				UILabel	label = dispDamages[damageId].label;
				label.enabled = true;
				label.text = strVal;
				Animation	anim = dispDamages[damageId].anim;
				anim.Rewind();
				anim.Play(animName);
			}
			 ++damageId;
			// With 3 labels the ids run 0, 1, 2, 0; with none, nothing is shown and the id stays
			// 0.
			if( damageId >= dispDamages.Length ) {
				damageId = 0;
			}
		}
		
		public void ShowAttrIcon(int attr){
			// Numbers of 6 or more hide the icon, just as 0 does.
			string[] attrData = ( attr < attrDatas.Length ) ? attrDatas[attr] : null;
			if( attrData != null ){
				attrIcon.root.SetActive(true);
				attrIcon.icon.spriteName = attrData[0];
				attrIcon.message.text	 = attrData[1];
				attrIcon.anim.Rewind();
				attrIcon.anim.Play();
			}else{
				attrIcon.root.SetActive(false);
			}
		}
		
		public void ClearStatus(){
			statusQueue.Clear();
			statusUpBank.Clear();
			statusDownBank.Clear();
		}
		
		#region serialize class
		[System.Serializable]
		private class DamageLabel {
			public Transform	root;
			public UILabel		label;
			public Animation	anim;
		}
		
		[System.Serializable]
		public class AttrIconInfo {
			public GameObject	root;
			public UISprite		icon;
			public Animation	anim;
			public UILabel		message;
		}
		
		[System.Serializable]
		private class BuffStatus {
			public GameObject	root;
			public UILabel		label;
			public Animation	anim;
		}
		#endregion
	}
}
