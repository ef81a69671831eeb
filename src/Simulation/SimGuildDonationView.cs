/*
 * Loads the guild donation prefab over two polled cmdCreate phases, instantiates it centered with
 * scaling, and exposes its SimUIGuildDonation component to the window. release_ destroys that
 * object, and both cmdRelease and OnDestroy call it.
 */
using DRAROTEC;
using UnityEngine;

namespace Simulation
{
	public class SimGuildDonationView : SimPanelView
	{
        // リソースタイプ
        private enum ResourceType
        {
            Donation,       // ギルド寄付
			
            /// <summary>
            /// Num is the entry count that sizes requests_ and bounds the loops over ResourceNames.
            /// </summary>
            Num			// 要素数
        }

		// リソース要求
		private SysResourceRequest[] requests_ = null;


        // GUI関連
        private SimUIGuildDonation mDonation = null;


		// 使用リソース情報(SimGuildDonationView用)
		private string[] ResourceNames = new string[]{
			"Assets/Sim Assets/Interfaces/Prefabs/Guild/Donation/SimGuildDonation.prefab"
		};


        /// <summary>
        /// 寄付プロパティ
        /// </summary>
        public SimUIGuildDonation donation
        {
            get { return mDonation; }
        }

		public override void cmdCreate ()
		{
			switch (phase) {
			case 0:
				requests_ = new SysResourceRequest[(int)ResourceType.Num];
				for (int num = 0; num < (int)ResourceType.Num; num++) {
					requests_ [num] = SysResourceLoader.Load (ResourceNames [num], SysResourceLoadType.Async);
				}
				++phase;
				break;
			case 1:
				for (int num = 0; num < (int)ResourceType.Num; num++) {
					// cmdCreate is polled, so this returns until every load reports isDone.
					if (!requests_ [num].isDone) {
						return;
					}
				}

                mDonation = SysUIPanelManager.Instantiate2d(panelId, SysUIAnchorType.CenterScale,
                    requests_[(int)ResourceType.Donation].prefab).GetComponent<SimUIGuildDonation>();

				Done ();
				break;
			}
		}

        public override void cmdShow() 
        {
            Setup();

            SelfCommand(base.cmdShow, args);
		    Done();
        }

		public override void cmdRelease()
		{
            release_();

            Done();
        }

        protected override void OnDestroy()
        {
            release_();
            base.OnDestroy();
        }

        protected void release_()
        {
            if (mDonation != null)
            {
                // Destroys the whole instantiated object through the component's gameObject, then
                // clears the field so a repeat call does nothing.
                Destroy(mDonation.gameObject);
                mDonation = null;
            }
        }

        private void Setup()
        {
        }
    }
}
