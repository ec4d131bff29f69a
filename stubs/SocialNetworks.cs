// Stand-in for the phone's share sheet, not the sheet: it prints and keeps the last share.
using UnityEngine;

public static class SocialNetworks
{
    public static string lastShare;

    public static void ShareURL(string title, string url)
    {
        lastShare = title + " " + url;
        Debug.Log("share: " + lastShare);
    }
}
