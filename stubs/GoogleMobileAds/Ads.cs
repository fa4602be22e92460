// Stand-in for the Google Mobile Ads plug-in: no ad network. LoadAd marks the ad loaded, IsLoaded
// says so, Show logs the unit id and spends the ad.
namespace GoogleMobileAds { }

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() { return new AdRequest(); }
        }
    }

    public enum AdPosition { Bottom }

    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize();
    }

    public class InterstitialAd
    {
        readonly string m_Unit;
        bool m_Loaded;
        public InterstitialAd(string adUnitId) { m_Unit = adUnitId; }
        public void LoadAd(AdRequest request) { m_Loaded = true; }
        public bool IsLoaded() { return m_Loaded; }
        public void Show()
        {
            if (!m_Loaded) return;
            UnityEngine.Debug.Log("Interstitial shown: " + m_Unit);
            m_Loaded = false;
        }
    }

    public class BannerView
    {
        readonly string m_Unit;
        public BannerView(string adUnitId, AdSize size, AdPosition position) { m_Unit = adUnitId; }
        public void LoadAd(AdRequest request) { UnityEngine.Debug.Log("Banner loaded: " + m_Unit); }
    }
}
