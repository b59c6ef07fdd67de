/*
 * Checks the interstitial ad that can come before a level. With an ad due and no gold, pressing
 * play shows the ad while MENU stays loaded, and preload follows once the ad is dismissed. With
 * gold saved, no ad is requested or shown, and the level loads at once.
 */
using System;
using UnityEngine;
using Xunit;

public class AdsTest : Play
{
	// The last ad was shown a minute ago, so one may be shown now.
	static void AdsAllowed() { PlayerPrefs.SetInt("amin", (DateTime.Now.Minute + 59) % 60); }

	[Fact]
	public void AnAdIsShownBeforeTheLevelStartsThenTheLevelLoads()
	{
		Assert.Contains("interstitialReceivedAdEvent", Run("wait 1"));
		// At minute 0 this saves 59: adding 59 modulo 60 steps one minute back and wraps around
		// the hour.
		AdsAllowed();
		// These are the same five steps that StartTest uses to start chapter 1, level 1, with 25
		// frames for each screen to slide in.
		string printed = Run("click 0.5 0.5", "wait 25", "click 0.3 0.5", "wait 25", "click 0.3 0.2");
		Assert.Contains("ad: a blank interstitial is shown", printed);
		Assert.Equal("MENU", Application.loadedLevelName);
		printed = Run("wait 2");
		Assert.Contains("interstitialDismissingScreenEvent", printed);
		Assert.Equal("preload", Application.loadedLevelName);
	}

	[Fact]
	public void PlayersWithGoldSeeNoAds()
	{
		Run("wait 1");
		PlayerPrefs.SetInt("GOLD", 1);
		AdsAllowed();
		string printed = Run("scene MENU", "wait 1", "click 0.5 0.5", "wait 25", "click 0.3 0.5", "wait 25", "click 0.3 0.2");
		Assert.DoesNotContain("interstitialReceivedAdEvent", printed);
		Assert.DoesNotContain("ad:", printed);
		Assert.Equal("preload", Application.loadedLevelName);
	}
}
