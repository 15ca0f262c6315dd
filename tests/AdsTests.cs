/*
 * Drives the ad components through the test engine and checks their console log, the static ads
 * status and limiter, and timer events. Each test starts from Scene.New, advances time with
 * Engine.Frame and captures log text with Scene.Output. The status and limiter are static, so
 * tests that change them set them back before returning.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class AdsTests
{
    /// <summary>
    /// Counts literal occurrences of line in text; escaping keeps dots or slashes from acting as
    /// regex syntax.
    /// </summary>
    static int Count(string text, string line) => Regex.Matches(text, Regex.Escape(line)).Count;

    [Fact]
    public void TimedInterstitial_ShowsOnceAfterUnpausedPlay()
    {
        Scene.New();
        globalAdsStatus.Set_AdApp_UNInitialized();
        var ads = Scene.Add<sc02_AdsIntersit01>("ads");
        ads.timeToShow1 = 1;
        string start = Scene.Output(() => Engine.Frame(0.5f));
        Assert.Contains("ads initialize", start);
        Assert.Contains("ad loaded YOUR_ADMOB_INTERSTITIAL_ID_1", start);
        Assert.True(globalAdsStatus.GetAdApp_Status());

        // The five paused seconds must not count toward the one-second delay; only the next 0.6 s,
        // added to the first 0.5 s, passes it.
        Time.timeScale = 0;
        Assert.DoesNotContain("ad opening", Scene.Output(() => Engine.Frame(5)));
        Time.timeScale = 1;
        Assert.Contains("ad opening", Scene.Output(() => Engine.Frame(0.6f)));
        Assert.True(globalAdsStatus.isAdWasShown);
        Assert.Equal(1, Time.timeScale);

        // With isAdWasShown now true, a second component is expected neither to load nor to show
        // another ad.
        Scene.Add<sc02_AdsIntersit01>("later").timeToShow1 = 1;
        Assert.DoesNotContain("ad loaded", Scene.Output(() => Engine.Frame(0.02f)));
        Assert.DoesNotContain("ad opening", Scene.Output(() => Engine.Frame(1)));
        globalAdsStatus.isAdWasShown = false;
        globalAdsStatus.Set_AdApp_UNInitialized();
    }

    [Fact]
    public void SecondInterstitial_LoadsOnEveryStartAndInitializesOnce()
    {
        Scene.New();
        globalAdsStatus.Set_AdApp_UNInitialized();
        Scene.Add<ads_1_2_AD_start>("first").timeToShow1 = 1;
        string first = Scene.Output(() => Engine.Frame(0.02f));
        Scene.Add<ads_1_2_AD_start>("second").timeToShow1 = 1;
        string second = Scene.Output(() => Engine.Frame(0.02f));
        Assert.Contains("ads initialize", first);
        Assert.DoesNotContain("ads initialize", second);
        Assert.Contains("ad loaded YOUR_ADMOB_INTERSTITIAL_ID_2", second);

        // Each of the two components shows its own ad within one second, so the second ID opens
        // twice though initialization ran once.
        Assert.Equal(2, Count(Scene.Output(() => Engine.Frame(1)), "ad opening YOUR_ADMOB_INTERSTITIAL_ID_2"));
        globalAdsStatus.isAdWasShown = false;
        globalAdsStatus.Set_AdApp_UNInitialized();
    }

    [Fact]
    public void Banner_ShowsAtTheBottomAndIsDestroyed()
    {
        Scene.New();
        var banner = Scene.Add<sc02_showAds_Banner>("banner");
        string start = Scene.Output(() => Engine.Frame(0.02f));
        Assert.Contains("400x100 at Bottom", start);
        Assert.Contains("banner loaded", start);
        Assert.Contains("banner shown", start);
        Assert.Contains("banner destroyed", Scene.Output(banner.DestroyBanner));
    }

    [Fact]
    public void BudgetedInterstitial_LoadsShowsAndSpendsTheBudget()
    {
        Scene.New();
        var ads = Scene.Add<ads_instetitUNIT>("ads");
        int loaded = 0, failed = 0, ended = 0;
        ads.onAdLoaded.AddListener(() => loaded++);
        ads.onAdFailed.AddListener(() => failed++);
        ads.onAdShowEnded.AddListener(() => ended++);
        ads.isTesting = true;
        ads.bannerID = "";
        // With isTesting on, the empty bannerID is not used and a fixed unit id is logged.
        Assert.Contains("ad loaded ca-app-pub-3940256099942544/1033173712", Scene.Output(ads.loadADS));
        ads.isTesting = false;
        // With testing off and bannerID still empty, onAdFailed fires instead, giving one load and
        // one failure.
        ads.loadADS();
        Assert.Equal((1, 1), (loaded, failed));
        ads.bannerID = "unit-1";
        Assert.Contains("ad loaded unit-1", Scene.Output(ads.loadADS));
        Assert.True(ads.isAdLoaded);

        // After showing, adsCountSummary is expected to read 3 and firstPass to be cleared.
        ads.showADS();
        Assert.Equal(1, ended);
        Assert.False(global_adsLimiter.firstPass);
        Assert.Equal(3, global_adsLimiter.adsCountSummary);

        global_adsLimiter.adsCountSummary = 0;
        // With the budget at zero, loading writes nothing.
        Assert.Equal("", Scene.Output(ads.loadADS));
        // The limiter is put back because the timer tests expect firstPass true.
        global_adsLimiter.adsCountSummary = 4;
        global_adsLimiter.firstPass = true;
    }

    // Сколько раз таймер сработал за frames кадров по 0.5 с.
    static int Fired(ads_timerClass timer, int frames)
    {
        int fired = 0;
        timer.OnTimerEnded.AddListener(() => fired++);
        for (int i = 0; i < frames; i++) Engine.Frame(0.5f);
        return fired;
    }

    static ads_timerClass Timer()
    {
        var timer = Scene.Add<ads_timerClass>("timer");
        timer.StartTime = 1;
        timer.StartTime_cold = 3;
        // First run 1 s, cold run 3 s, random range fixed at exactly 2 s, so each case is
        // predictable.
        timer.RandMinTime = timer.RandMaxTime = 2;
        return timer;
    }

    [Fact]
    public void AdTimer_CountsTheFirstOrColdTimeAndFiresOnce()
    {
        Scene.New();
        // Two half-second frames (1 s) do not fire yet; ten frames (5 s) fire exactly once, not
        // repeatedly.
        Assert.Equal(0, Fired(Timer(), 2));
        Scene.New();
        Assert.Equal(1, Fired(Timer(), 10));
        Scene.New();
        var random = Timer();
        random.useRandStartTime = true;
        Assert.Equal(0, Fired(random, 4));
        Scene.New();
        // With firstPass off the cold 3 s applies, and six frames (3 s) still do not fire.
        global_adsLimiter.firstPass = false;
        Assert.Equal(0, Fired(Timer(), 6));
        global_adsLimiter.firstPass = true;

        Scene.New();
        var timer = Timer();
        // Stopped, the timer stays silent for 5 s; resumed, 1.5 s fires it once, and StartTimer(1)
        // gives one more firing.
        timer.StopTimer();
        Assert.Equal(0, Fired(timer, 10));
        timer.ResumeTimer();
        Assert.Equal(1, Fired(timer, 3));
        timer.StartTimer(1);
        Assert.Equal(1, Fired(timer, 3));
    }

    [Fact]
    public void RetryDelays_FollowTheAttemptsAndFallBack()
    {
        static string Delays(bool use2, bool use3)
        {
            Scene.New();
            var resumer = Scene.Add<ads_timerResumer>("resumer");
            resumer.adsTimer = resumer.gameObject.AddComponent<ads_timerClass>();
            (resumer.Use1_const_val, resumer.Use2_const_val, resumer.Use3_const_val) = (1, 2, 3);
            (resumer.Use2, resumer.Use3) = (use2, use3);
            Engine.Frame(0.02f);
            // The regex takes the digit after each logged timer message, one character per reset.
            string log = Scene.Output(() => { for (int i = 0; i < 4; i++) resumer.ResetTimer(); });
            return string.Concat(Regex.Matches(log, @"Время таймера: (\d)").Select(m => m.Groups[1].Value));
        }

        // Delays climb 1, 2, 3 and stay on the last enabled step: without Use3 they stop at 2,
        // without both they stay at 1.
        Assert.Equal("1233", Delays(true, true));
        Assert.Equal("1222", Delays(true, false));
        Assert.Equal("1111", Delays(false, false));
    }
}
