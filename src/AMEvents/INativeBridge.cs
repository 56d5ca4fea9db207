/*
 * Declares an internal contract for a platform-side bridge. It covers scene pause, resume and
 * orientation notifications, banner and interstitial ad listeners registered by GameObject name,
 * rewarded video, ad disabling, banner size queries and a debug flag.
 */
using UnityEngine;

namespace AMEvents
{
	internal interface INativeBridge
	{
		bool DebugMode { get; set; }
		void SetUserInfo(string userInfo);
		void NewSceneEvent();
		void PauseSceneEvent();
		void ResumeSceneEvent();
		
		void ApplicationInactiveEvent();
		
		void OrientationChangeEvent();
		
		void AddAdListener(string gameObjectName, string bannerType);
		void RemoveAdListener(string gameObjectName, string bannerType);
		void EnableCross(string gameObjectName);
		void CrossClickedHandler();
		bool IsAdDisabled();
		void DisableAd(string gameObjectName);
		/// <summary>
		/// Takes the message as a plain string, the form used for text arriving from outside C#
		/// code.
		/// </summary>
		void AdDisabledMessageHandler(string message);
		
		/// <summary>
		/// Returns bool, so registering the interstitial listener can report failure to the caller.
		/// </summary>
		bool SetInterstitialListener(string gameObjectName);
		void RemoveInterstitialListener();
		bool IsInterstitialLoaded();
		bool IsVideoLoaded();
		void ShowInterstitial();
		
		void ShowMandatoryInterstitial();
		void ShowInterstitialOnExit();

		void ShowRewardedVideo();
		bool IsRewardedVideoReady();

		int GetBannerWidth();
		int GetBannerHeight();
	
		void ShowAutoInApp();		
	}
}
