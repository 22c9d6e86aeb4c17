// Stand-ins for the two ad wrappers DorbeVan and TeldetixAli: ShowAddBanner records and logs the
// position asked for. No ad is shown or fetched.
using UnityEngine;

public static class DorbeVan
{
    public enum TeldetixAdPostion { Top, TopCenter, BottomCenter, BannerBottom, BOTTOM, bottom }

    internal static TeldetixAdPostion? banner;

    public static void ShowAddBanner(TeldetixAdPostion position)
    {
        banner = position;
        Debug.Log("[ad] banner asked for at " + position);
    }
}

public static class TeldetixAli
{
    public enum TeldetixAdPostion { Bottom }

    internal static TeldetixAdPostion? banner;

    public static void ShowAddBanner(TeldetixAdPostion position)
    {
        banner = position;
        Debug.Log("[ad] banner asked for at " + position);
    }
}
