/*
 * Callback contract for an ad that reports load success or failure, close, and the end of video
 * playback.
 */
using UnityEngine;

namespace IgawDisplayAd.OneSpot
{
	internal interface IOneSpotEventCallbackListener
	{
	
		void AdLoadSuccess ();
		void AdLoadFailed (int errorCode, string errorMessage);
		void AdClose ();
		void VideoComplete ();

	}
}
