/*
 * Writes the gacha's rate percentages into labels and shows either the normal group or the rate-up
 * group with before and after values.
 */
using DRAROTEC;
using UnityEngine;

namespace Simulation {
    public class SimUIGachaLineupProbability : MonoBehaviour {
        [SerializeField] private UILabel[] _labelRateNormal;
        [SerializeField] private UILabel[] _labelRatePrev;
        [SerializeField] private UILabel[] _labelRateNext;
        [SerializeField] private GameObject _goNormal;
        [SerializeField] private GameObject _goUp;

        public void Setup(SimJsonGachaData gachaData) {
            // Label counts must match the data, checked for the normal labels always and for the
            // before and after labels only in rate-up mode; on a mismatch it returns before
            // changing anything.
            if (!SysDebug.Verify (gachaData.rate.Length == _labelRateNormal.Length)) {
                return;
            }

            if (gachaData.isRateUp) {
                if (!SysDebug.Verify (gachaData.rate.Length == _labelRatePrev.Length)) {
                    return;
                }
                if (!SysDebug.Verify (gachaData.rateUp.Length == _labelRateNext.Length)) {
                    return;
                }
            }

            _goNormal.SetActive(!gachaData.isRateUp);
            _goUp.SetActive(gachaData.isRateUp);

            for (int i = 0; i < gachaData.rate.Length; i++) {
                var l = _labelRateNormal[i];
                // Two decimals, so 3.5 becomes "3.50%", written to both the normal and the before
                // label.
                var s = string.Format ("{0:F2}%", gachaData.rate[i]);
                _labelRatePrev[i].text = s;
                l.text = s;
            }
            for (int i = 0; i < gachaData.rateUp.Length; i++) {
                _labelRateNext[i].text = string.Format ("{0:F2}%", gachaData.rateUp[i]);
            }
        }
    }
}
