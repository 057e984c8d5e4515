/*
 * Callback contract for a native ad, which delivers its content as separate fields on success or
 * an error code and message on failure.
 */
using UnityEngine;

namespace IgawDisplayAd.NativeAd { 
	internal interface INativeAdEventCallbackListener
	{

		/// <summary>
		/// Success passes text, image URLs and pixel sizes as plain values, and the rating as a
		/// string.
		/// </summary>
		void AdLoadSuccess (string title, string iconImgURL, int iconHeight,int iconWidth ,string summary_description, string detail_description, string screenshotsImgURL, int screenShotsHeight, int screenShotsWidth, string rating,string action);

		void AdLoadFailed (int errorCode, string errorMessage);
	}
}
