// Stand-in for the StartApp ad plugin. There is no ad network here, so there is nothing to load.
namespace StartApp
{
    public static class StartAppWrapper
    {
        public static void init()
        {
        }

        public static void loadAd()
        {
        }
    }
}
