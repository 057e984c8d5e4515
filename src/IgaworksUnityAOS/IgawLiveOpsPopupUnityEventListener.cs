/*
 * Contract for reacting to a popup being clicked or its cancel button being pressed.
 */
using UnityEngine;

namespace IgaworksUnityAOS {
	internal interface IgawLiveOpsPopupUnityEventListener
	{
		void onPopupClick();
		void onCancelPopupBtnClick();	
	}
}
