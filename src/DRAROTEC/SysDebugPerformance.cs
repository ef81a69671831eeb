/*
 * Shows a performance label with a smoothed FPS, the worst FPS over the last 90 frames and the CRI
 * audio server load. The object hides itself on awake and is shown or hidden whenever the
 * SysPerformanceMeter debug flag changes.
 */
using UnityEngine;
using System.Linq ;

namespace DRAROTEC
{
	/**
	 * パフォーマンス管理クラス
	 */
    public class SysDebugPerformance : SysSingletonBase<SysDebugPerformance>
	{
		// ----- private variable -----
		private const float NUM_AVERAGE = 10f ;
		private const int NUM_SPIKES = 90 ;

		private float fps_ = 0f ;
        private float[] fpss_ = new float[NUM_SPIKES];
        private int curSpikes_ = 0;

		// ----- serialize variable -----
		[SerializeField]
		private UILabel _label ;

		// --- MonoBehaviour method ---
        protected override void OnSingletonAwake()
        {
			SysDebugFlag.AddEventOnSwitchFlag( onDebugFlagChange_ ) ;
            gameObject.SetActive(false) ;
        }

        protected override void OnSingletonDestroy ()
		{
			SysDebugFlag.RemoveEventOnSwitchFlag( onDebugFlagChange_ ) ;
		}

		private void onDebugFlagChange_ ( SysDebugFlagType flag, bool isOn )
		{
			if ( flag == SysDebugFlagType.SysPerformanceMeter ) {
				gameObject.SetActive( isOn );
			}
		}

		private void Update ()
		{
			// FPS算出
			if ( Time.deltaTime > 0.001f ) {
				float fps = 1f/Time.deltaTime ;
				// Exponential average: the first sample seeds the value, and after that an average
				// of 60 followed by a 30 FPS frame becomes 57.
				fps_ = fps_ == 0f ? fps : fps_*0.9f+fps*0.1f ;
                fpss_[curSpikes_] = fps;
				// Ring buffer of the last 90 samples; slots not yet written hold 0, so the worst
				// value reads 0.0 until 90 samples have been recorded.
				curSpikes_ = (curSpikes_+1)%NUM_SPIKES;
			}
			float minFps = fpss_.Min();

			// 描画
			_label.text = string.Format ( "FPS(平均){0:F1}, FPS(最悪){1:F1}", fps_, minFps ) ;

            // CPU使用率
            CriAtomEx.PerformanceInfo info = new CriAtomEx.PerformanceInfo();
            CriAtomEx.GetPerformanceInfo(out info);
            // Average server time divided by average server interval, shown as a percentage.
            _label.text += string.Format("\nCRI {0:F1}%", (float)info.averageServerTime / (float)info.averageServerInterval * 100f);
		}
	} // SysDebugPerformance
} // DRAROTEC
