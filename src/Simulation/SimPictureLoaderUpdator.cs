/*
 * Forwards each UpdateLoading call to the picture loader given to the constructor; with a null
 * loader the call does nothing.
 */
using UnityEngine;
using DRAROTEC;

namespace Simulation
{
    public class SimPictureLoaderUpdator
    {
        private SimUIPictureLoader pictureLoader_ = null;

        public SimPictureLoaderUpdator(SimUIPictureLoader pictureLoader)
        {
            pictureLoader_ = pictureLoader;
        }

        public void UpdateLoading()
        {
            if (pictureLoader_ != null)
            {
                pictureLoader_.UpdateLoading();
            }
        }
    }
}
