// Stand-in for the AdMob plugin: reaches no ad network, keeps what was asked of it.
public class AdmobAd {
	public enum BannerAdType { SmartBanner }
	public enum AdLayout { BottomCenter }

	static AdmobAd instance = new AdmobAd();
	public int interstitialsLoaded;
	public bool bannerShown;

	public static AdmobAd Instance() => instance;
	public void LoadInterstitialAd() => interstitialsLoaded++;
	public void LoadBannerAd(BannerAdType type, AdLayout layout) { }
	public void ShowBannerAd() => bannerShown = true;
}
