/*
 * Two one-shot sequences: SimSeqLobiPlay opens the recorder's playback view with its stored JSON,
 * and SimSeqLobiPost stops any recording and posts the resulting capture once.
 */
using UnityEngine;

namespace Simulation
{
    public class SimSeqLobiPlay : DRAROTEC.SysSequenceBase
    {
        string metaJson_;

        public SimSeqLobiPlay(string metaJson = "{}")
            : base()
        {
            metaJson_ = metaJson;
        }

        protected override void cmdEntry()
        {
            SimLobiSetting.PresentLobiPlay(metaJson_);
            Done();
        }
    }

    public class SimSeqLobiPost : DRAROTEC.SysSequenceBase
    {
        public SimSeqLobiPost()
            : base()
        { }

        protected override void cmdEntry()
        {
            // Stopping first turns a running recording into a captured one. isCaptured is cleared
            // before posting so the same capture is not posted twice.
            SimLobiSetting.StopCapturing();

            if ( !SimLobiSetting.isCaptured ) { Done(); return; }

            SimLobiSetting.isCaptured = false;
            SimLobiSetting.PresentLobiPost();

            Done();
        }
    }
}
