/*
 * Carries an ad load error code and message to failed-load event handlers.
 */
using UnityEngine;
using System;

namespace IgawDisplayAd.Common
{
	public class ErrorResult : EventArgs 
	{
		public ErrorResult()
		{
		}
		
		public string errorMessage { get; set; }
		public int errorCode { get; set; }	
	}
}
