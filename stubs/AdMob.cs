// Stand-in for the ad plug-in (AdMobAndroid, AdMobAndroidManager): no ad network is asked. It serves
// a blank interstitial: a request makes one ready on the next frame, and showing a ready one prints
// that an ad is shown, then raises the presenting and dismissing events on the frames after.
using System;
using UnityEngine;

public static class AdMobAndroid
{
	internal static bool ready;

	public static void requestInterstital(string unitId)
	{
		Engine.Later(() => { ready = true; AdMobAndroidManager.Raise(AdMobAndroidManager.Event.Received); });
	}

	public static bool isInterstitalReady() { return ready; }

	public static void displayInterstital()
	{
		if (!ready) return;
		ready = false;
		Console.WriteLine("ad: a blank interstitial is shown");
		Engine.Later(() => {
			AdMobAndroidManager.Raise(AdMobAndroidManager.Event.Presenting);
			Engine.Later(() => AdMobAndroidManager.Raise(AdMobAndroidManager.Event.Dismissing));
		});
	}
}

public static class AdMobAndroidManager
{
	public static event Action interstitialReceivedAdEvent;
	public static event Action<string> interstitialFailedToReceiveAdEvent;
	public static event Action interstitialPresentingScreenEvent;
	public static event Action interstitialDismissingScreenEvent;
	public static event Action interstitialLeavingApplicationEvent;

	internal enum Event { Received, Presenting, Dismissing }

	internal static void Raise(Event e)
	{
		Action handlers = e == Event.Received ? interstitialReceivedAdEvent
			: e == Event.Presenting ? interstitialPresentingScreenEvent : interstitialDismissingScreenEvent;
		if (handlers != null) handlers();
	}
}
