// Stand-in for the AdMob plugin (namespace admob). There is no ad network here: a native banner is
// only a name on screen, and no interstitial ever loads.
using System.Collections.Generic;

namespace admob
{
    public enum AdPosition
    {
        TOP_LEFT
    }

    public class AdSize
    {
        public AdSize(int width, int height)
        {
        }
    }

    public class Admob
    {
        static readonly Admob instance = new Admob();

        /// <summary>
        /// The names of the native banners on screen.
        /// </summary>
        public readonly List<string> bannersOnScreen = new List<string>();

        public static Admob Instance()
        {
            return instance;
        }

        public void showNativeBannerRelative(AdSize size, AdPosition position, int y, string unitId, string name)
        {
            if (!bannersOnScreen.Contains(name))
            {
                bannersOnScreen.Add(name);
            }
        }

        public void removeNativeBanner(string name)
        {
            bannersOnScreen.Remove(name);
        }

        /// <summary>
        /// False: with no ad network, none is ever loaded.
        /// </summary>
        public bool isInterstitialReady()
        {
            return false;
        }

        /// <summary>
        /// Shows nothing, as none is loaded.
        /// </summary>
        public void showInterstitial()
        {
        }
    }
}
