// Stand-in for the ad plugin, an ad service that is not rebuilt and not the real one: showBanner
// records that a banner was asked for and shows none; the other classes are empty.
using UnityEngine;

public class AdmobVNTIS : MonoBehaviour
{
    public bool bannerAsked;

    public void showBanner()
    {
        bannerAsked = true;
    }
}

public class AdmobVNTIS_Interstitial { }

public class AdmobMIRETRA { }

public class AdmobMIRETRA_Interstitial { }
