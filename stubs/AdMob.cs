// Stand-in for the AdMob plug-in (an ad service): it records whether the ad is shown; there is no network.
namespace es.pollitoapps.unity.admob {

public class AdMobManager {
	public static AdMobManager instance = new AdMobManager();
	public bool shown;

	public void show() { shown = true; }
	public void hide() { shown = false; }
}
}
