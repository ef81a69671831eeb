/*
 * Adds speech balloons to CommonInfoView: ShowBalloon hides every balloon, then shows one, sets
 * its text and plays its animation, and Update hides it once that animation stops. MyColor tints
 * every balloon frame.
 */
namespace Rpg.Battle
{
    using DRAROTEC;
    using UnityEngine;

    /// ハンターサブビュー
    public class HunterSubView : CommonInfoView
    {
        [System.Serializable]
        public class BalloonInfo
        {
            public GameObject root;
            public UISprite frame;
            public Animation anim;
            public UILabel message;
        }

        [SerializeField]
        private BalloonInfo[] balloons = null;

        /// <summary>
        /// The balloon Update watches; null when none is showing.
        /// </summary>
        private BalloonInfo nowBalloon;

        /// 色
        public Color MyColor
        {
            set
            {
                foreach (var balloon in balloons)
                {
                    balloon.frame.color = value;
                }
            }
        }

        protected override void Update()
        {
            base.Update();

            // Hides the balloon once its animation has finished.
            if (nowBalloon != null && !nowBalloon.anim.isPlaying)
            {
                nowBalloon.root.SetActive(false);
                nowBalloon = null;
            }
        }

        protected override void OnEnable()
        {
            base.OnEnable();

            // Starts with all balloons hidden each time the view is enabled.
            foreach (var balloon in balloons)
            {
                balloon.root.SetActive(false);
            }
        }

        public void ShowBalloon01(string mesg)
        {
            // Uses the left-side animation when the view's world x is negative, and the right-side
            // one otherwise.
            string animName = CachedTrans.position.x<0.0?"balloon_01_l":"balloon_01_r";
            ShowBalloon(balloons[0], mesg, animName);
        }

        public void ShowBalloon02(string mesg)
        {
            ShowBalloon(balloons[1], mesg, "balloon_02");
        }

        private void ShowBalloon(BalloonInfo balloon,  string mesg, string animName)
        {
            if (balloon != null)
            {
                // Hiding every balloon first keeps at most one visible at a time.
                foreach (var _balloon in balloons)
                {
                    _balloon.root.SetActive(false);
                }
                balloon.root.SetActive(true);
                balloon.message.text = mesg;
                balloon.anim.Play(animName);
                nowBalloon = balloon;
            }
        }
    }
}
