/*
 * Same two popup callbacks as the interface in the parent namespace, declared again in a nested
 * namespace.
 */
using UnityEngine;

namespace IgaworksUnityAOS.IgaworksUnityAOS.IgawLiveOpsPopupEventManager
{
    internal interface IgawLiveOpsPopupUnityEventListener
    {
        void onPopupClick();

        void onCancelPopupBtnClick();
    }
}
