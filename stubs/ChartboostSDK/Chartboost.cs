// Stand-in for the Chartboost ad SDK (not the SDK): it shows no ad and only logs the request.
using UnityEngine;

namespace ChartboostSDK
{
    public class CBLocation
    {
        public static readonly CBLocation Default = new CBLocation("Default");

        readonly string name;

        CBLocation(string name)
        {
            this.name = name;
        }

        public override string ToString()
        {
            return name;
        }
    }

    public static class Chartboost
    {
        public static void showInterstitial(CBLocation location)
        {
            Debug.Log("Chartboost: interstitial requested at " + location);
        }
    }
}
