namespace Simulation
{
	using UnityEngine;
	using DRAROTEC;

	/// <summary>
	/// ガチャキューブ
	/// </summary>
	public class SimUIGachaCube : MonoBehaviour
	{
		[SerializeField]
		private GameObject[] _goCubes = null;			//!< レアリティごとのカプセル

		[SerializeField]
		private Animation _anime = null;				//!< アニメ
		
		private int rarity_ = 1;						//!< レアリティ情報
		private bool gearSet_ = false;					//!< セットした武具か？
		private bool play_ = false;						//!< 演出中か？
		private float waitTime_ = 0;					//!< 待ち時間
		private int animNo_ = 0;						//!< アニメーション番号

		/// <summary>
		/// レアリティ情報
		/// </summary>
		public int rarity {
			get { return rarity_; }
			set { rarity_ = value; }
		}

		/// <summary>
		/// 武具セットか？
		/// </summary>
		public bool gearSet {
			get { return gearSet_; }
			set { gearSet_ = value; }
		}

		/// <summary>
		/// ランダム再生
		/// </summary>
		public void PlayRandom(float waitTime, int animNo)
		{
			play_ = true;
			waitTime_ = waitTime;
			animNo_ = animNo;
		}

		/// <summary>
		/// アニメ再生中か？
		/// </summary>
		public bool IsPlaying()
		{
			// Counts as playing while the delay is still running, or after launch while the
			// animation still plays.
			return play_ && (waitTime_ >= 0 || _anime.isPlaying);
		}
        
		/// <summary>
		/// キューブ表示
		/// </summary>
		public void Show()
		{
			// Shows the cube at once, with no delay or animation, unlike PlayRandom.
			showCube_(SimGachaUtil.GetCapsuleColor(gearSet_, rarity_));
		}

		/// <summary>
		/// Awake
		/// </summary>
		private void Awake()
		{
			// Hides every cube at start, so nothing shows until Show or the PlayRandom delay.
			hideCube_();
		}

		/// <summary>
		/// Update
		/// </summary>
		private void Update()
		{
			// The delay counts down once; when it goes below zero, the cube shows, animates and
			// sounds a single time.
			if (play_ && waitTime_ >= 0) {
				waitTime_ -= Time.deltaTime;
				if (waitTime_ < 0) {
					showCube_(SimGachaUtil.GetCapsuleColor(gearSet_,rarity_));
					_anime.Play(getRandomAnimation_());
					SysAudioPlayer.PlaySE("se_gacha_launch_capsule");
				}
			}
		}

		/// <summary>
		/// ランダムなアニメを取得する
		/// </summary>
		private string getRandomAnimation_()
		{
			// The animation name is built from animNo, zero-padded to two digits, so 3 gives
			// gacha01_cube_03.
			return string.Format("gacha01_cube_{0:D2}", animNo_);
		}

		/// <summary>
		/// キューブ表示
		/// </summary>
		private void showCube_(int active)
		{
			// Activates only the entry at this index; -1 or an index out of range leaves every
			// cube hidden.
			for (var i = 0; i < _goCubes.Length; i++) {
				_goCubes[i].SetActive(i == active);
			}
		}

		/// <summary>
		/// キューブ非表示
		/// </summary>
		private void hideCube_()
		{
			showCube_(-1);
		}
	}
}
