// Stand-in for the AppLovin ad SDK: no ad network and no video. A load after InitializeSdk caches one
// video; a show takes it; the viewer's end of it is FinishVideo, which the start's `ad watch` and
// `ad skip` call. Each event goes to the listener's object by its name through SendMessage.
using System;
using UnityEngine;

public class AppLovin
{
    static string listenerName;
    static bool initialized, ready, showing;

    public static void SetUnityAdListener(string gameObjectName) => listenerName = gameObjectName;

    public static void InitializeSdk() => initialized = true;

    public static void LoadRewardedInterstitial()
    {
        ready = initialized;
        Send(ready ? "LOADEDREWARDED" : "LOADREWARDEDFAILED");
    }

    public static bool IsIncentInterstitialReady() => ready;

    public static void ShowRewardedInterstitial()
    {
        showing = ready;
        ready = false;
        Console.WriteLine(showing ? "AppLovin: video showing" : "AppLovin: no video to show");
    }

    /// <summary>The viewer watches the showing video to the end, or closes it early.</summary>
    internal static void FinishVideo(bool watchedToEnd)
    {
        if (!showing)
            return;
        showing = false;
        if (watchedToEnd)
            Send("REWARDAPPROVEDINFO");
        Send("HIDDENREWARDED");
    }

    internal static void Reset() => initialized = ready = showing = false;

    static void Send(string ev)
    {
        Console.WriteLine("AppLovin: " + ev);
        GameObject.Find(listenerName)?.SendMessage("onAppLovinEventReceived", ev);
    }
}
