/*
 * Callback contract for an ad's load success, load failure with an error code and message, and
 * close.
 */
using UnityEngine;

namespace IgawDisplayAd.Common { 
  internal interface IEventCallbackListener
  {

	void AdLoadSuccess ();
	void AdLoadFailed (int errorCode, string errorMessage);
	void AdClose ();

	}
}
