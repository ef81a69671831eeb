/*
 * Inspector holder that exposes the record start and stop buttons as read-only properties for
 * other code.
 */
using UnityEngine;

namespace Simulation
{
    public class SimUILobiRecButton : MonoBehaviour
    {
        [SerializeField]
        SimUIButton _buttonRecordStop;
        public SimUIButton buttonStop { get { return _buttonRecordStop; } }

        [SerializeField]
        SimUIButton _buttonRecordStart;
        public SimUIButton buttonStart { get { return _buttonRecordStart; } }
    }
}
