/// <summary>
/// The store a build targets; FlurryPersistantObject compares PlayerPrefs' appstore string against
/// the same names.
/// </summary>
public enum AppStores
{
	google,amazon,ios,slideme,opera,samsung,mobango,noAds
}
