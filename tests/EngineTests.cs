/*
 * Drives the engine through Host text commands and simulated time, then checks the results:
 * video-reward status and analytics event strings, the notification manager's pending map, and
 * console output. Each test calls Host.Begin and waits one Host.Step before sending commands.
 * Parallel runs are disabled because the tests share static state: Host.Engine, Manager.Instance
 * and Console.Out.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UTNotifications;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Through the start's engine layout: rewarded video, local notifications, settings.
/// </summary>
public class EngineTests
{
    [Fact]
    public void VideoRewardIsShownWatchedAndSkipped()
    {
        Host.Begin();
        Host.Wait(Host.Step);
        StationEngineAds ads = Host.Engine.stationEngineAds;

        Host.Run("ad show");
        Assert.Equal(VideoRewardStatus.Playing, ads.StatusVideo);
        Host.Run("ad watch");
        Assert.Equal(VideoRewardStatus.Completed, ads.StatusVideo);
        // A completed video leaves the AppLovin stub ready again, which lets the second "ad show"
        // below start playback.
        Assert.True(AppLovin.IsIncentInterstitialReady());
        Host.Run("ad show");
        Host.Run("ad skip");
        Assert.Equal(VideoRewardStatus.Skipped, ads.StatusVideo);
        // Events are slash-separated strings with the action at index 1, so one watched show and
        // one skipped show give two impressions.
        Assert.Equal(new[] { "Impression", "Completed", "Impression", "Skip" },
            Host.Engine.googleAnalytics.events.Select(e => e.Split('/')[1]));
        // The full string holds the type, the action, then provider and position joined by " - ",
        // then a last field.
        Assert.Equal("VideoReward/Skip/AppLovin - Store/0", Host.Engine.googleAnalytics.events.Last());
    }

    [Fact]
    public void VideoRewardWithNoVideoReadyChangesNothing()
    {
        Host.Begin();
        Host.Wait(Host.Step);
        // Playing the video directly first leaves none ready, so "ad show" must neither start
        // playback nor log an event.
        AppLovin.ShowRewardedInterstitial();

        Host.Run("ad show");

        Assert.Equal(VideoRewardStatus.None, Host.Engine.stationEngineAds.StatusVideo);
        Assert.Empty(Host.Engine.googleAnalytics.events);
    }

    [Fact]
    public void NotificationsAreScheduledOnceStartedAndCancelledById()
    {
        Host.Begin();
        var pending = Manager.Instance.pending;
        // Sent before the first step, while the engine has not started, so nothing is scheduled.
        Host.Run("notify 60 1 Early|Before the start");
        Assert.Empty(pending);
        Host.Wait(Host.Step);

        // Arguments are delay, id, then title|body: "notify 60 1" becomes Notification(60, 0, ...)
        // under key 1, and repeat adds an interval, 3600 then 86400, under key 2.
        Host.Run("notify 60 1 Come back|Your chest is ready");
        Host.Run("repeat 3600 86400 2 Daily gift|Free gems today");
        Assert.Equal(new Notification(60, 0, "Come back", "Your chest is ready"), pending[1]);
        Assert.Equal(new Notification(3600, 86400, "Daily gift", "Free gems today"), pending[2]);
        Host.Run("cancel 1");
        Assert.Equal(new[] { 2 }, pending.Keys);
        Host.Run("cancelall");
        Assert.Empty(pending);
    }

    [Fact]
    public void SettingsSwitchOffTheirParts()
    {
        Host.Begin();
        StationEngineConfiguration configuration = Host.Engine.stationEngineConfiguration;
        configuration.enableDebug = false;
        configuration.enableGoogleAnalytics = false;
        configuration.enableLocalNotifications = false;
        configuration.videoRewardsProviders.Clear();
        StringWriter output = new StringWriter();
        TextWriter console = Console.Out;
        Console.SetOut(output);
        try
        {
            Host.Wait(Host.Step);
            Host.Engine.PostDebugInfo("debug off");
            // Debug is switched on after start and its message then appears, so the flag is read
            // on each call.
            configuration.enableDebug = true;
            Host.Engine.PostDebugInfo("debug on");
            Host.Engine.SendAnalyticAd(AnalyticsAdsType.VideoReward, AnalyticsAdsAction.Impression,
                AnalyticsAdsPosition.Store, AnalyticsAdsProvider.AppLovin);
            Host.Run("notify 60 1 Come back|Your chest is ready");
        }
        finally
        {
            Console.SetOut(console);
        }

        Assert.DoesNotContain("debug off", output.ToString());
        Assert.Contains("debug on", output.ToString());
        Assert.Empty(Host.Engine.googleAnalytics.events);
        Assert.Null(Host.Engine.stationEngineAds.appLovinProvider);
        Assert.Empty(Manager.Instance.pending);
    }
}
