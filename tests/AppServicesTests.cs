using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class AppServicesTests
{
	/// <summary>
	/// xUnit makes a new instance for every test, so Host.Reset runs ahead of each test method.
	/// </summary>
	public AppServicesTests() { Host.Reset(); }

	/// <summary>
	/// Returns the component so a caller can assign one more field in the same expression, as in
	/// Settings(AppStores.google).googlePlay_admobID = ...
	/// </summary>
	static GlobalSettingsAndVariables Settings(AppStores store)
	{
		GlobalSettingsAndVariables settings = new GameObject("Settings").AddComponent<GlobalSettingsAndVariables>();
		settings.appstore = store;
		return settings;
	}

	/// <summary>Sets the store and purchase prefs, then builds and starts one service object named after its script.</summary>
	static T Started<T>(string store, int purchased = 0, Action<T> set = null) where T : Component
	{
		// No settings object is built here, so store and purchase flag go straight to PlayerPrefs.
		// purchased is written even at its default 0, so a later Started call in the same test
		// clears a 1 left by an earlier one.
		PlayerPrefs.SetString("appstore", store);
		PlayerPrefs.SetInt("playerMadeAPurchase", purchased);
		// Clearing the log here means Calls sees only what is logged from this build onward.
		Host.Log.Clear();
		T service = null;
		Host.Build(() =>
		{
			service = new GameObject(typeof(T).Name).AddComponent<T>();
			// set runs right after AddComponent and before the frame below, so fields such as
			// amazonProductIDs or debugText are in place before that frame runs.
			if (set != null) set(service);
		});
		Host.Frame();
		return service;
	}

	/// <summary>
	/// Keeps the log's order, so the array asserts also check call order. A prefix with a trailing
	/// dot ("AppLovin.") or a method part ("ChartboostAndroid.show") narrows the match to one
	/// plugin or one call.
	/// </summary>
	static string[] Calls(string prefix) { return Host.Log.Where(line => line.StartsWith(prefix)).ToArray(); }

	[Fact]
	public void SettingsWriteTheStoreAndEveryIdAndLinkToPlayerPrefsOnAwake()
	{
		// Each public string field is filled with its own name plus " value", so the final loop
		// can check every PlayerPrefs key against its field without listing the names.
		FieldInfo[] fields = typeof(GlobalSettingsAndVariables).GetFields().Where(field => field.FieldType == typeof(string)).ToArray();
		Host.Build(() =>
		{
			GlobalSettingsAndVariables settings = Settings(AppStores.amazon);
			foreach (FieldInfo field in fields) field.SetValue(settings, field.Name + " value");
		});
		Assert.Equal("amazon", PlayerPrefs.GetString("appstore"));
		// Pins the field count, so adding or removing a string field in GlobalSettingsAndVariables
		// fails here until the count is updated.
		Assert.Equal(20, fields.Length);
		foreach (FieldInfo field in fields) Assert.Equal(field.Name + " value", PlayerPrefs.GetString(field.Name));
		// The test never sets this key, so 15 has to come from the settings object itself.
		Assert.Equal(15, PlayerPrefs.GetInt("numberOfTimesNeededToPlayForRateGameToAppear"));
	}

	[Fact]
	public void LogoCountsLaunchesGivesFirstCashAndLoadsNextLevelAfterFourSeconds()
	{
		bool level1 = false;
		// Scene 1's builder sets level1, so the flag shows whether LoadLevel(1) ran.
		Host.AddScene(1, "Menu", () => level1 = true);
		Host.Build(() => new GameObject("Logo").AddComponent<LogoScene>());
		// Runs of 3.9 s and 0.2 s bracket the four-second delay: nothing is loaded at 3.9 s, and
		// the menu is loaded by 4.1 s.
		Host.Run(3.9f);
		Assert.Equal(1, PlayerPrefs.GetInt("firstTimePlayed"));
		Assert.Equal(300, PlayerPrefs.GetInt("totalCash"));
		Assert.False(level1);
		Host.Run(0.2f);
		Assert.True(level1);
		Assert.Equal(1, Application.loadedLevel);

		// A second logo run raises firstTimePlayed to 2 while totalCash stays 300, so the 300 is
		// expected on the first launch only.
		Host.Build(() => new GameObject("Logo").AddComponent<LogoScene>());
		Host.Frame();
		Assert.Equal(2, PlayerPrefs.GetInt("firstTimePlayed"));
		Assert.Equal(300, PlayerPrefs.GetInt("totalCash"));
	}

	[Fact]
	public void InternetCheckWritesTheConnectionFromReachabilityEveryInterval()
	{
		Application.internetReachability = NetworkReachability.NotReachable;
		Host.Build(() => new GameObject("Internet").AddComponent<CheckInternetConnection>().checkInterval = 2);
		// The first write lands within 0.2 s. After the switch to reachable, the value is still 0
		// at 2.0 s total and 1 by 2.2 s, so the next check falls in that window and changes
		// between checks go unseen.
		Host.Run(0.2f);
		Assert.True(PlayerPrefs.HasKey("InternetConnection"));
		Assert.Equal(0, PlayerPrefs.GetInt("InternetConnection"));
		Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		Host.Run(1.8f);
		Assert.Equal(0, PlayerPrefs.GetInt("InternetConnection"));
		Host.Run(0.2f);
		Assert.Equal(1, PlayerPrefs.GetInt("InternetConnection"));
		// Each further 2-second run covers one more check, flipping the value back to 0 and then
		// to 1; carrier data counts as connected, just as LAN does.
		Application.internetReachability = NetworkReachability.NotReachable;
		Host.Run(2);
		Assert.Equal(0, PlayerPrefs.GetInt("InternetConnection"));
		Application.internetReachability = NetworkReachability.ReachableViaCarrierDataNetwork;
		Host.Run(2);
		Assert.Equal(1, PlayerPrefs.GetInt("InternetConnection"));
	}

	[Fact]
	public void AdmobMeasuresTheDisplayThenInitsWithTheGoogleIdAndCreatesABanner()
	{
		// 800 px / 160 dpi gives the 5-inch width and 1280 / 160 the 8-inch height asserted below;
		// 160 dpi also matches the ScaledDensity of 1 expected in the debug text.
		Screen.width = 800; Screen.height = 1280; Screen.dpi = 160;
		AdmobPersistentObject admob = null;
		Host.Build(() =>
		{
			Settings(AppStores.google).googlePlay_admobID = "admob-google";
			admob = new GameObject("Admob").AddComponent<AdmobPersistentObject>();
			admob.debugText = new GameObject("Debug").AddComponent<TextMesh>();
		});
		Host.Frame();
		Assert.Equal(5, admob.widthInches);
		Assert.Equal(8, admob.heightInches);
		Assert.Contains("WidthPixels: 800\nScaledDensity: 1", admob.debugText.text);
		Assert.Equal(new[] { "AdMobAndroid.init(admob-google)", "AdMobAndroid.createBanner(smartBanner, topCenter)" }, Calls("AdMobAndroid"));
	}

	[Fact]
	public void AdmobTakesTheAmazonIdAndSkipsNoAdsAndPlayersWhoPaid()
	{
		// Started builds no settings object, so the Amazon AdMob id is read from PlayerPrefs.
		PlayerPrefs.SetString("amazon_admobID", "admob-amazon");
		Action<AdmobPersistentObject> text = admob => admob.debugText = new GameObject("Debug").AddComponent<TextMesh>();
		Started("amazon", 0, text);
		Assert.Equal("AdMobAndroid.init(admob-amazon)", Calls("AdMobAndroid")[0]);
		// With noAds the debug text stays empty and no AdMob call is logged. A paying google
		// player does get debug text but still no AdMob call, so the display is measured before
		// the purchase check stops the ads.
		Assert.Equal("", Started("noAds", 0, text).debugText.text);
		Assert.Empty(Calls("AdMobAndroid"));
		Assert.NotEqual("", Started("google", 1, text).debugText.text);
		Assert.Empty(Calls("AdMobAndroid"));
	}

	[Fact]
	public void AmazonBannerShowsOnlyInTheAmazonStoreBeforeAPurchaseAndStaysAcrossLevels()
	{
		// Set to false first, so the assert below proves the script turned it on.
		EasyAmazonAdsManager.isFixedSize = false;
		PlayerPrefs.SetString("amazon_amazonAdsID", "amazon-ads");
		AmazonAdsPersistentObject ads = Started<AmazonAdsPersistentObject>("amazon");
		Assert.Equal(new[] { "EasyAmazonAdsManager.Init(amazon-ads, ADSIZE_320x50, BOTTOM_CENTER, False, False)", "EasyAmazonAdsManager.ShowBanner()" }, Calls("EasyAmazonAdsManager"));
		Assert.True(EasyAmazonAdsManager.isFixedSize);
		Host.AddScene(2, "Level 2", () => { });
		Application.LoadLevel(2);
		Host.Frame();
		// ads == null uses Object's overloaded equality, which treats a destroyed object as null,
		// so this checks that the banner object outlived the level change.
		Assert.False(ads == null);
		// Other stores, and a paying amazon player, must log no EasyAmazonAdsManager call at all;
		// each Started clears the log first, so each check sees only its own run.
		foreach (string store in new[] { "google", "noAds" })
		{
			Started<AmazonAdsPersistentObject>(store);
			Assert.Empty(Calls("EasyAmazonAdsManager"));
		}
		Started<AmazonAdsPersistentObject>("amazon", 1);
		Assert.Empty(Calls("EasyAmazonAdsManager"));
	}

	[Fact]
	public void ChartboostCachesAtStartAndOnEachLevelAndShowsOneSecondAfterTheRequest()
	{
		GameObject chartboost = null;
		Host.Build(() =>
		{
			GlobalSettingsAndVariables settings = Settings(AppStores.google);
			settings.googlePlay_chartboostID = "chartboost-google";
			settings.googlePlay_chartboostAppSignature = "signature-google";
			chartboost = new GameObject("ChartboostPersistentObject");
			chartboost.AddComponent<DontDestoryObjectBetweenLevels>();
			chartboost.AddComponent<ChartboostPersistentObject>();
		});
		Host.Frame();
		Assert.Equal(new[] { "ChartboostAndroid.init(chartboost-google, signature-google, True)", "ChartboostAndroid.cacheInterstitial(GameOver)" }, Calls("ChartboostAndroid"));
		// The log is cleared so the next assert sees only what the level load brings: one more
		// cacheInterstitial and no second init.
		Host.Log.Clear();
		Host.AddScene(3, "Level 3", () => { });
		Application.LoadLevel(3);
		Host.Frame();
		Assert.Equal(new[] { "ChartboostAndroid.cacheInterstitial(GameOver)" }, Calls("ChartboostAndroid"));
		chartboost.SendMessage("ShowChartboostAd");
		// Nothing is shown at 0.9 s and the ad shows by 1.1 s, so it waits about a second after
		// ShowChartboostAd. Skip(1) drops the level-load cache call, leaving the show followed by
		// a fresh cache.
		Host.Run(0.9f);
		Assert.Empty(Calls("ChartboostAndroid.show"));
		Host.Run(0.2f);
		Assert.Equal(new[] { "ChartboostAndroid.showInterstitial(GameOver)", "ChartboostAndroid.cacheInterstitial(GameOver)" }, Calls("ChartboostAndroid").Skip(1));
	}

	[Fact]
	public void ApplovinInitsWithTheSdkKeyAndShowsOneAdPerRun()
	{
		// shown is static, so it is reset here; a true left by an earlier test would hide the
		// expected ShowInterstitial.
		appLovinScript.shown = false;
		// Both the first scene and level 2 hold an appLovinScript, yet exactly one
		// ShowInterstitial is expected across the two.
		Host.AddScene(2, "Level 2", () => new GameObject("Ad").AddComponent<appLovinScript>());
		Host.Build(() =>
		{
			Settings(AppStores.google).appLovinSDKkey = "applovin-key";
			GameObject applovin = new GameObject("ApplovinPersistentObject");
			applovin.AddComponent<DontDestoryObjectBetweenLevels>();
			applovin.AddComponent<ApplovinPersistentObject>();
			new GameObject("Ad").AddComponent<appLovinScript>();
		});
		Host.Frame();
		Application.LoadLevel(2);
		Host.Run(0.04f);
		Assert.Equal(new[] { "AppLovin.SetSdkKey(applovin-key)", "AppLovin.InitializeSdk()", "AppLovin.ShowInterstitial()" }, Calls("AppLovin."));
	}

	[Fact]
	public void InterstitialsUseTheStoreIdsAndAreSkippedForNoAdsAndAfterAPurchase()
	{
		PlayerPrefs.SetString("amazon_chartboostID", "chartboost-amazon");
		PlayerPrefs.SetString("amazon_chartboostAppSignature", "signature-amazon");
		// Amazon ids come from PlayerPrefs. The single 1 s run covers the show delay, giving init,
		// cache, show and a re-cache in that order.
		Started<ChartboostPersistentObject>("amazon").SendMessage("ShowChartboostAd");
		Host.Run(1);
		Assert.Equal(new[] { "ChartboostAndroid.init(chartboost-amazon, signature-amazon, True)", "ChartboostAndroid.cacheInterstitial(GameOver)", "ChartboostAndroid.showInterstitial(GameOver)", "ChartboostAndroid.cacheInterstitial(GameOver)" }, Calls("ChartboostAndroid"));
		Started<ChartboostPersistentObject>("noAds").SendMessage("ShowChartboostAd");
		Host.Run(1);
		Assert.Empty(Calls("ChartboostAndroid"));
		// The assert filters on the show prefix only, so for a paying google player the init and
		// cache calls are left unchecked.
		Started<ChartboostPersistentObject>("google", 1).SendMessage("ShowChartboostAd");
		Host.Run(1);
		Assert.Empty(Calls("ChartboostAndroid.show"));

		Started<ApplovinPersistentObject>("noAds").SendMessage("ShowAd");
		Assert.Empty(Calls("AppLovin."));
		// AppLovin is still set up for a paying player, but ShowAd adds no ShowInterstitial; noAds
		// above logs no AppLovin call at all.
		Started<ApplovinPersistentObject>("google", 1).SendMessage("ShowAd");
		Assert.Equal(new[] { "AppLovin.SetSdkKey()", "AppLovin.InitializeSdk()" }, Calls("AppLovin."));
	}

	[Fact]
	public void FlurrySessionEndsOnPauseAndQuitRestartsOnResumeAndTracksEventsWithTheId()
	{
		GameObject flurry = null;
		Host.Build(() =>
		{
			Settings(AppStores.google).flurry_googlePlayID = "flurry-google";
			flurry = new GameObject("FlurryPersistantObject");
			flurry.AddComponent<FlurryPersistantObject>();
		});
		Host.Frame();
		Host.AddScene(1, "Menu", () => { });
		Application.LoadLevel(1);
		Host.Frame();
		// Pause(true) ends the session, Pause(false) starts it again, and Quit ends it once more.
		// The earlier level load adds no session call, which the full expected sequence confirms.
		Host.Pause(true);
		Host.Pause(false);
		flurry.SendMessage("TrackEvent", "Won ");
		Application.Quit();
		string start = "FlurryAndroid.onStartSession(flurry-google, False, False)", end = "FlurryAndroid.onEndSession()";
		Assert.Equal(new[] { start, end, start, "FlurryAndroid.logEvent(Won flurry-google)", end }, Calls("FlurryAndroid"));
	}

	[Fact]
	public void FlurryStartsWithTheAmazonOrNoAdsId()
	{
		PlayerPrefs.SetString("flurry_amazonID", "flurry-amazon");
		PlayerPrefs.SetString("flurry_noAds", "flurry-free");
		// The tracked event is the given text followed by the store's Flurry id, here "Shop " plus
		// "flurry-amazon".
		Started<FlurryPersistantObject>("amazon").SendMessage("TrackEvent", "Shop ");
		Assert.Equal(new[] { "FlurryAndroid.onStartSession(flurry-amazon, False, False)", "FlurryAndroid.logEvent(Shop flurry-amazon)" }, Calls("FlurryAndroid"));
		// noAds reads its own id key, flurry_noAds, rather than a store-specific one.
		Started<FlurryPersistantObject>("noAds");
		Assert.Equal(new[] { "FlurryAndroid.onStartSession(flurry-free, False, False)" }, Calls("FlurryAndroid"));
	}

	[Theory]
	[InlineData(6, "Level 1 - 5 started")]
	[InlineData(26, "Level 2 - 5 started")]
	[InlineData(46, "Level 3 - 5 started")]
	public void LevelScriptTracksTheStartedLevelInItsWorld(int level, string trackedEvent)
	{
		// The id starts with a slash, so each expected event reads as the tracked text followed by
		// "/google".
		PlayerPrefs.SetString("flurry_googlePlayID", "/google");
		Started<FlurryPersistantObject>("google");
		// Levels 6, 26 and 46 are 20 apart and all expect stage 5 of worlds 1, 2 and 3, so the
		// cases check a world span of 20 levels.
		Host.AddScene(level, "Stage", () => Kit.Obj("Flurry", tag: "FlurryScript").AddComponent<flurryLevelScrip>());
		Application.LoadLevel(level);
		Host.Run(0.04f);
		// The message is sent to the object that was built with the FlurryScript tag above.
		GameObject.FindGameObjectWithTag("FlurryScript").SendMessage("Flurry_SceneHasStarted");
		Assert.Equal(new[] { "FlurryAndroid.logEvent(" + trackedEvent + "/google)" }, Calls("FlurryAndroid.logEvent"));
	}

	[Fact]
	public void GeoHeroScriptTracksOnEnableWithTheWorldOfTheReachedStage()
	{
		// reachedStage is static, so it is set before the Geo Hero scene loads and the script
		// runs.
		Stage1Manager.reachedStage = 130;
		PlayerPrefs.SetString("flurry_googlePlayID", "/google");
		Started<FlurryPersistantObject>("google");
		GameObject geoHero = null;
		Host.AddScene(110, "Geo Hero", () => geoHero = new GameObject("GeoHero").AddComponent<flurryGH>().gameObject);
		Application.LoadLevel(110);
		Host.Run(0.04f);
		// Deactivating and then reactivating enables the script a second time, so two identical
		// events are expected: one from the load and one from re-enabling.
		geoHero.SetActive(false);
		geoHero.SetActive(true);
		Assert.Equal(new[] { "FlurryAndroid.logEvent(2 GH_World 2 - 110 GEOH Level started/google)", "FlurryAndroid.logEvent(2 GH_World 2 - 110 GEOH Level started/google)" }, Calls("FlurryAndroid.logEvent"));
	}

	[Fact]
	public void StarPackGoesToGooglePlayWhichAnswersUnpaid()
	{
		storeScript store = null;
		Host.Build(() =>
		{
			Settings(AppStores.google);
			IAPPersistentObject iap = new GameObject("IAPPersistentObject").AddComponent<IAPPersistentObject>();
			iap.googleBase64Key = "key";
			// Two skus are queried in this order, which the inventory log line then reports as
			// "total skus: 2".
			iap.googleIABProductIDs = new[] { "coinpack", "100stars" };
			store = new GameObject("Store").AddComponent<storeScript>();
		});
		Host.Frame();
		Assert.Equal(new[] { "GoogleIAB.init(key)", "GoogleIAB.queryInventory(coinpack, 100stars)" }, Calls("GoogleIAB."));
		Assert.True(Kit.Logged("total purchases: 0, total skus: 2"));
		// The purchase is answered as unpaid, yet a consume attempt still follows and fails; no
		// playerMadeAPurchase key is written at all.
		store.StarPack_100();
		Assert.Equal(new[] { "GoogleIAB.purchaseProduct(100stars)", "GoogleIAB.consumeProduct(100stars)" }, Calls("GoogleIAB.").Skip(2));
		Assert.True(Kit.Logged("purchaseFailedEvent: no payment: 100stars1"));
		Assert.True(Kit.Logged("consumePurchaseFailedEvent: not owned: 100stars"));
		Assert.False(PlayerPrefs.HasKey("playerMadeAPurchase"));
	}

	[Fact]
	public void AmazonStoreRequestsItemsAfterFiveSecondsAndTakesThePurchase()
	{
		// amazonProductIDs is set through Started's callback, so it is in place before the first
		// frame.
		IAPPersistentObject iap = Started<IAPPersistentObject>("amazon", 0, service => service.amazonProductIDs = new[] { "coinpack" });
		// No AmazonIAP call is logged at 4.9 s, and the item request appears by 5.1 s, bracketing
		// the five-second delay.
		Host.Run(4.9f);
		Assert.Empty(Calls("AmazonIAP."));
		Host.Run(0.2f);
		Assert.True(Kit.Logged("itemDataRequestFinishedEvent. unavailable skus: 1, avaiable items: 0"));
		// The request reports one unavailable sku and no items, yet the purchase is still
		// requested. It fails, leaving playerMadeAPurchase at 0 and making no Google call.
		iap.SendMessage("TryToConsumeProduct", "coinpack");
		Assert.Equal(new[] { "AmazonIAP.initiateItemDataRequest(coinpack)", "AmazonIAP.initiatePurchaseRequest(coinpack)" }, Calls("AmazonIAP."));
		Assert.True(Kit.Logged("purchaseFailedEvent: FAILED: coinpack"));
		Assert.Empty(Calls("GoogleIAB."));
		Assert.Equal(0, PlayerPrefs.GetInt("playerMadeAPurchase"));
	}

	[Fact]
	public void PaidAnswersMarkThePurchaseAndOnlyTheCoinpackAddsStars()
	{
		// Starting from 50 stars, consuming 100stars only marks the purchase and leaves 50. Each
		// coinpack adds 300 whichever store reports it: 350 after Google, then 650 after Amazon.
		PlayerPrefs.SetInt("stars", 50);
		Started<IAPPersistentObject>("google");
		// The manager events are raised directly with no purchase request before them, so this
		// tests only the handlers subscribed to them.
		GoogleIABManager.consumePurchaseSucceededEvent(new GooglePurchase { productId = "100stars" });
		Assert.Equal(1, PlayerPrefs.GetInt("playerMadeAPurchase"));
		Assert.Equal(50, PlayerPrefs.GetInt("stars"));
		GoogleIABManager.purchaseSucceededEvent(new GooglePurchase { productId = "coinpack" });
		Assert.Equal(350, PlayerPrefs.GetInt("stars"));
		AmazonIAPManager.purchaseSuccessfulEvent(new AmazonReceipt { sku = "coinpack" });
		Assert.Equal(650, PlayerPrefs.GetInt("stars"));
	}
}
