/*
 * Extends the common dialog with one confirm button and a license cell. It loads the license
 * prefab, instantiates it on the Dialog panel and passes it to AddCell, which keeps it hidden
 * until the base dialog is built. It then runs the base cmdEntry through SelfCommand, and in phase
 * 2 forwards lastRequest.result through Done. OnDestroy also calls base.OnDestroy, which releases
 * the base dialog and pops the raycast priority pushed by the base constructor.
 */
using UnityEngine;
using DRAROTEC;

namespace Simulation
{
    /// @brief ライセンスダイアログ
    public class SimSeqLicenseDialog : SimSeqCommonDialog
    {

        /// @brief リソースタイプ
        private enum ResourceType
        {
            Cell,

            Num,
        };

        /// <summary>
        /// These are separate from the base class's private fields of the same names; the base
        /// still loads its own dialog and button prefabs.
        /// </summary>
        private string[] ResourceNames = new string[] {
            // Cell.
            "Assets/Common Assets/Interfaces/Prefabs/License/License.prefab",
        };

        private SysResourceRequest[] requests_;

        public SimSeqLicenseDialog()
            : base(SimDialogButtonInfo.Confirm, null, null)
        {
        }

        protected override void OnDestroy()
        {
            release_();

            base.OnDestroy();
        }

        // シーケンスエントリーポイント.
        protected override void cmdEntry()
        {
            switch (phase)
            {
            case 0:
                // アセット読込開始.
                requests_ = new SysResourceRequest[(int)ResourceType.Num];
                for (int i = 0; i < (int)ResourceType.Num; ++i)
                {
                    requests_[i] = SysResourceLoader.Load(ResourceNames[i], SysResourceLoadType.Async);
                }

                ++phase;
                break;
            case 1:
                // アセット読込完了待ち.
                for (int i = 0; i < (int)ResourceType.Num; ++i)
                {
                    if (requests_[i].isDone == false)
                    {
                        return;
                    }
                }

                // Instantiated with the CenterScale anchor; AddCell hides it at once.
                SimUICell cell = SysUIPanelManager.Instantiate2d(SysUIPanelId.Dialog, SysUIAnchorType.CenterScale, requests_[(int)ResourceType.Cell].prefab).GetComponent<SimUICell>();
                AddCell(cell);

                // The base sequence's own phases load, show and close the dialog with this cell
                // attached.
                SelfCommand(base.cmdEntry);

                ++phase;
                break;

            case 2:
                Done(lastRequest.result);
                break;

            }
        }

        /// @brief 一時リソース破棄.
        private void release_()
        {
        }
    }
}
