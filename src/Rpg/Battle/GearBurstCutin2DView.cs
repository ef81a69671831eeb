/*
 * Shows a 2D cut-in panel with a monster picture and a gear burst name, driven by named Animation
 * clips. Setup stores the name, hides the textures and starts a coroutine that loads the picture.
 * StartCutin runs slide-in and slide-out in sequence, or either one alone. NowPhase moves through
 * Hide, SlideIn, Show, SlideOut and back to Hide as clips finish, and IsCutin and IsCutout read
 * it. Coroutines are started and stopped by name, so a new cut-in cancels the running one.
 */
using System.Collections;
using UnityEngine;
using Rpg.Battle.Data;

namespace Rpg.Battle
{
	/// <summary>
	/// ギアバースト時のカットイン2D演出用クラス.
	/// </summary>
    public class GearBurstCutin2DView : MonoBehaviour
	{
		/// <summary>フェイズ状態.</summary>
		public enum Phase
		{
			Hide,       //displayしない.
			SlideIn,    //slideしてインコルーチン中.
			Show,       //interあと.
			SlideOut,   //slideして前の状態に復帰用.
		}
		//単純なので不必要に見えるかもしれないが、
		//slideoutが割り込んだ時、元に戻したい状態記憶のために存在します.
		/// <summary>現在の状態</summary>
		public Phase NowPhase { get; private set; }

		/// <summary>CutinかCutoutの状態かをみる.</summary>
		/// <returns>結果.</returns>
		/// <param name="tf">
		/// 1(true)->Cutin
		/// 0(false)->Cutout
		/// </param>
		bool IsState( int tf )
		{
			// Returns true when the phase is SlideIn or Show and tf is nonzero, or when the phase
			// is Hide or SlideOut and tf is 0.
			return (NowPhase == Phase.SlideIn || NowPhase == Phase.Show) == (tf!=0);
		}

		/// <summary>Cutin中かどうか</summary>
		public bool IsCutin
		{
			get{ return IsState(1); }
		}

		/// <summary>Cutout中かどうか</summary>
		public bool IsCutout
		{
			get{ return IsState(0); }
		}

		[SerializeField]
		private Animation anim;

		[SerializeField]
		private GameObject root;


		/// <summary>モンスター画像あたえるとこ.</summary>
		[SerializeField]
		private UITexture[] textures;

		[SerializeField]
		private UILabel[] names;

		private string ObtainName { get; set; }

		/// <summary>Gear Burst 演出名を得る.</summary>
		public string Name
		{
			get { return this.ObtainName; }
			private set { this.ObtainName = value; }
		}

		/// <summary>Animation再生中かどうか.</summary>
		public bool IsPlaying
		{
			get { return this.anim.isPlaying; }
		}

		[SerializeField]
		private RpgIfGauge combineGauge;

		/// <summary>負荷軽減ゲージ表示.</summary>
		/// <value>The combine term.</value>
		public float CombineTerm
		{
			set{
				// A missing gauge is ignored. A positive value shows the gauge with its amount
				// clamped to 0..1, so 1.5 fills it, and zero or a negative value hides it.
				if( ( this.combineGauge != null ) )
				{
					if( value > 0.0f )
					{
						this.combineGauge.gameObject.SetActive(true);
						this.combineGauge.amount = Mathf.Clamp01( value );
					}
					else
					{
						this.combineGauge.gameObject.SetActive(false);
					}
				}
			}
		}

		/// <summary>
		/// The view starts hidden: root is turned off and the gauge is hidden through the
		/// CombineTerm setter.
		/// </summary>
		private void Start()
		{
			this.NowPhase  = Phase.Hide;

			this.root.SetActive(false);
			this.CombineTerm = 0.0f;
		}


		/// <summary>
		/// セットアップをする、
		/// テクスチャをロードして画像を表示する。
		/// </summary>
		/// <param name="gbName">Gear Burst名.</param>
		/// <param name="monsterId">モンスターID.(Assets名取得用).</param>
		public void Setup( string gbName , int monsterId )
		{
			this.Name = gbName;

			// Textures stay blank and disabled until LoadMonsterTexture sets them, so a picture
			// from an earlier Setup is not shown while loading.
			foreach( var iter in textures)
			{
				// 最初は表示しない.
				iter.mainTexture = null;
				iter.enabled = false;
			}

			// Started by name with one argument, the form Unity allows for string-started
			// coroutines.
			base.StartCoroutine("LoadMonsterTexture", monsterId);
		}

		/// <summary>
		/// Gear Busrt名をDisplayするかどうか.
		/// </summary>
		/// <param name="tf">表示ONOFFフラグ . </param>
		public void ShowName( bool tf )
		{
			// Hiding writes an empty string to every label rather than disabling the labels.
			string iName =  tf ? this.Name : string.Empty;

			foreach( var iter in names)
			{
				iter.text = iName;
			}
		}



		/// <summary>カットイン.</summary>
		public void StartCutin()
		{
			// Both coroutines are stopped by name first, so a sequence already running cannot keep
			// changing the clips and the phase.
			base.StopCoroutine("PlayCutin");
			base.StopCoroutine("PlayCutinout");
			base.StartCoroutine("PlayCutinout");
		}

		/// <summary>カットインorさよならカットイン.</summary>
		/// <param name="inout">In or Out.</param>
		public void StartCutin( bool inout )
		{
			base.StopCoroutine("PlayCutin");
			base.StopCoroutine("PlayCutinout");
			base.StartCoroutine("PlayCutin", inout );
		}


		/// <summary>カットインしてアニメをみせアウトする.</summary>
		/// <returns>コルーチン.</returns>
		private IEnumerator PlayCutinout()
		{
			// The nested sequences are stepped by hand rather than started as their own
			// coroutines, so stopping PlayCutinout by name stops them too; one null is yielded per
			// step.
			IEnumerator comeback = this.PlayCutin( true );

			while( comeback.MoveNext() )
			{
				yield return null;
			}

			comeback = this.PlayCutin( false );
			while( comeback.MoveNext() )
			{
				yield return null;
			}
		}

		/// <summary>カットイン＆アニメ演出と終了.</summary>
		/// <returns>コルーチン.</returns>
		/// <param name="inout">1=>in 0=>out.</param>
		private IEnumerator PlayCutin( bool inout )
		{
			if( inout )
			{
				this.root.SetActive(true);

				// Root is activated before the in clip starts, and the phase becomes SlideIn right
				// after.
				this.anim.Play("GearBurst_in_01");
				this.NowPhase  = Phase.SlideIn;
				// In animation wait.
				while( this.anim.isPlaying )
				{
					yield return null;
				}

				// Once the in clip ends, the loop clip plays and the phase becomes Show, and this
				// branch ends.
				this.anim.Play("GearBurst_loop_01");
				this.NowPhase  = Phase.Show;

			}
			else
			{

				// The out clip replaces whatever clip is playing, and root stays active until the
				// clip finishes.
				this.anim.Play("GearBurst_out_01");
				this.NowPhase  = Phase.SlideOut;

				// Out animation wait.
				while( this.anim.isPlaying )
				{
					yield return null;
				}

				// Root is turned off only after the out clip ends, and then the phase returns to
				// Hide.
				this.root.SetActive(false);
				this.NowPhase  = Phase.Hide;
			}
		}

		/// <summary>テクスチャをロードして、隠れてるテクスチャを表示する.</summary>
		/// <returns>コルーチン.</returns>
		/// <param name="monsterId">モンスターID.</param>
		private IEnumerator LoadMonsterTexture( int monsterId )
		{
			// The ID is reduced to seven digits and zero-padded: 12345 gives "mo_0012345_L.png",
			// and 123456789 gives "mo_3456789_L.png".
			string path = BattleResources.GearBurstMonster2dPath(
						string.Format( "mo_{0:D7}_L.png", monsterId % 10000000 ) );
			DRAROTEC.SysDebug.Log( "GearBurst Monster Texture : " + path );

			DRAROTEC.SysResourceRequest req = null;
			do
			{
				// The load is repeated until it succeeds, with no retry limit, waiting each frame
				// while busy and one frame after each failure.
				req = DRAROTEC.SysResourceLoader.Load(path, true);
				while (req.isBusy)
				{
					yield return null;
				}
				if (req.isError)
				{
					yield return null;
				}
			} 
			while (req.isError);

			// An asset that is not a Texture leaves all textures hidden.
			Texture tex2d = req.asset as Texture;

			if (tex2d != null)
			{
				foreach( var iter in textures)
				{
					iter.mainTexture = tex2d;
					iter.enabled = true;
				}
			}
		}
	}
}
