/*
 * xUnit tests that call Adunion4Unity and the callback singletons, then check console output,
 * PlayerPrefs and label text. Engine state is static, so the static constructor sets the channel
 * and the L_Num label once, before the first Instance is made. Answers from the Android stubs are
 * queued, so tests call Frame before checking any result that depends on them.
 */
using System;
using System.IO;
using Android;
using UnityEngine;
using Xunit;

// One class: the engine, like Unity's, is static state, so the tests run one after another.
public class BridgeTests
{
    /// <summary>
    /// xUnit makes a new instance for each test, so each test starts with an empty writer.
    /// </summary>
    private readonly StringWriter output = new StringWriter();
    private static readonly Adunion4Unity bridge;

    static BridgeTests()
    {
        UnityPayAbuse.channel = "channel7";
        UI_Manage.CreateLabel("L_Num").text = "x100";
        bridge = Adunion4Unity.Instance;
    }

    public BridgeTests()
    {
        // Delivers messages left by the previous test while Console still writes to that test's
        // writer, and only then resets the flags.
        PlayerLoop.Frame();
        PlayerPrefs.SetInt("NoAds", 0);
        UnityPayAbuse.paid = false;
        Console.SetOut(output);
    }

    private static string Label(string name)
    {
        return GameObject.Find(name).GetComponent<UILabel>().text;
    }

    /// <summary>
    /// The first frame makes the touch visible to LateUpdate. The second frame delivers whatever
    /// that handling queued, such as the video answer that showVideo sends.
    /// </summary>
    private void Touch(float x, float y)
    {
        PlayerLoop.Touch(x, y);
        PlayerLoop.Frame();
        PlayerLoop.Frame();
    }

    [Fact]
    public void StartCreatesCallbackObjects()
    {
        Assert.Same(AdVedioCallBack.Instance, GameObject.Find("AdVedioCallBack").GetComponent<AdVedioCallBack>());
        Assert.Same(AdPayCallback.Instance, GameObject.Find("AdPayCallback").GetComponent<AdPayCallback>());
        Assert.Equal("AdVedioCallBack", UnityApiAbuse.handleName);
        Assert.Equal("AdPayCallback", UnityPayAbuse.handleName);
        Assert.Same(UnityPlayer.currentActivity, UnityApiAbuse.activity);
        Assert.Same(UnityPlayer.currentActivity, UnityPayAbuse.activity);
    }

    [Fact]
    public void Banner()
    {
        bridge.ShowBanner("1");
        bridge.CloseBanner();
        // With NoAds set to 1, the second ShowBanner call must print nothing.
        PlayerPrefs.SetInt("NoAds", 1);
        bridge.ShowBanner("2");
        Assert.Contains("ShowBanner: 1", output.ToString());
        Assert.Contains("CloseBanner", output.ToString());
        Assert.DoesNotContain("ShowBanner: 2", output.ToString());
    }

    [Fact]
    public void DelayedFullScreenAd()
    {
        // "11" must not appear within 0.6 s but must appear by 1.2 s, and "5" must appear within
        // 0.5 s. CancelPauseAd, called one frame after "6" is requested, must stop that ad.
        AdVedioCallBack.Instance.ShowDelayFullScreen("11");
        PlayerLoop.Run(0.6f);
        Assert.DoesNotContain("full-screen ad 11", output.ToString());
        PlayerLoop.Run(0.6f);
        Assert.Contains("full-screen ad 11", output.ToString());

        AdVedioCallBack.Instance.ShowDelayFullScreen("5");
        PlayerLoop.Run(0.5f);
        Assert.Contains("full-screen ad 5", output.ToString());

        AdVedioCallBack.Instance.ShowDelayFullScreen("6");
        PlayerLoop.Frame();
        AdVedioCallBack.Instance.CancelPauseAd();
        PlayerLoop.Run(0.5f);
        Assert.DoesNotContain("full-screen ad 6", output.ToString());
    }

    [Fact]
    public void VideoAnswerRunsCallback()
    {
        string ran = "";
        // The cast selects the Action<int> overload; the stub's "1" answer must reach it as 1.
        // Next, a direct "0" answer must run nothing, and only the later successful video adds
        // "success".
        AdVedioCallBack.Instance.SetCallback((Action<int>)(n => ran += n));
        bridge.ShowVideoAd("5");
        PlayerLoop.Frame();
        AdVedioCallBack.Instance.SetCallback(() => ran += "success");
        AdVedioCallBack.Instance.handleResult("0");
        AdVedioCallBack.Instance.SetCallback(() => ran += "success");
        bridge.ShowVideoAd("5");
        PlayerLoop.Frame();
        Assert.Contains("video ad 5", output.ToString());
        Assert.Equal("1success", ran);
    }

    [Fact]
    public void GemReward()
    {
        int gem = GameDataSave.Gem;
        bridge.ShowVideoIcon3();
        // Touching (100, 100) on icon 3 must save and show 20 more gems.
        Touch(100, 100);
        Assert.Equal(gem + 20, PlayerPrefs.GetInt("Gem", 0));
        Assert.Equal((gem + 20).ToString(), Label("L_Gem"));
        Assert.Contains("Diamond: 20", output.ToString());
    }

    [Fact]
    public void BloodRewards()
    {
        int small = GameDataSave.MinBloodCurNum;
        int big = GameDataSave.MaxBloodCurNum;
        AdVedioCallBack.Instance.VideoCallBackBlood(0);
        Assert.Equal("x" + (small + 1), Label("L_SupplyBlood0"));
        AdVedioCallBack.Instance.VideoCallBackBigBlood(0);
        Assert.Equal("x" + (big + 1), Label("L_SupplyBlood1"));
        Assert.Equal("x" + (small + big + 2), Label("L_BloodHints"));
    }

    [Fact]
    public void MainBloodRewardsStopAtMaximum()
    {
        // Max plus one calls, for example 6 for a cap of 5, reach the cap whatever count earlier
        // tests left, and the extra call must not go past it.
        for (int i = 0; i <= GameDataSave.MinBloodMaxNum; i++)
            AdVedioCallBack.Instance.VideoCallBackBloodMain(0);
        for (int i = 0; i <= GameDataSave.MaxBloodMaxNum; i++)
            AdVedioCallBack.Instance.VideoCallBackBloodBigMain(0);
        Assert.Equal(GameDataSave.MinBloodMaxNum + "/" + GameDataSave.MinBloodMaxNum, Label("L_BloodAdd"));
        Assert.Equal(GameDataSave.MaxBloodMaxNum + "/" + GameDataSave.MaxBloodMaxNum, Label("L_BloodAddBig"));
    }

    [Fact]
    public void TouchOnVideoIcon()
    {
        int gold = GameDataSave.Gold;
        bridge.ShowVideoIcon2();
        // A touch at (500, 500) misses the icon. A touch at (100, 50) hits it and must pay 1000
        // gold after video 36.
        Touch(500, 500);
        Assert.DoesNotContain("video ad", output.ToString());
        Touch(100, 50);
        Assert.Contains("video ad 36", output.ToString());
        Assert.Equal((gold + 1000).ToString(), Label("L_Gold"));

        bridge.HiddenVideoIcon();
        // The output is cleared first, so the check sees only what the touch after hiding prints.
        output.GetStringBuilder().Clear();
        Touch(100, 50);
        Assert.DoesNotContain("video ad", output.ToString());
    }

    [Fact]
    public void BoxIconGivesFreeRefresh()
    {
        bridge.ShowVideoIcon();
        Touch(40, 100);
        Assert.Equal("Free refresh x1", Label("L_BoxRefresh"));
    }

    [Fact]
    public void PayWhenPaid()
    {
        string bought = null;
        AdPayCallback.Instance.SetCallback(s => bought = s);
        bridge.Pay(3, "vip");
        PlayerLoop.Frame();
        // With paid false, the stub answers "0," and neither the callback nor NoAds may change.
        Assert.Null(bought);
        Assert.Equal(0, PlayerPrefs.GetInt("NoAds", 0));

        UnityPayAbuse.paid = true;
        bridge.Pay(0, "guide");
        bridge.Pay(6, "hub");
        PlayerLoop.Frame();
        // Both answers arrive in the same frame, and the callback must be left holding "guide".
        // Only Pay(4) sets NoAds to 1.
        Assert.Equal("guide", bought);
        Assert.Equal(0, PlayerPrefs.GetInt("NoAds", 0));
        bridge.Pay(4);
        PlayerLoop.Frame();
        Assert.Equal(1, PlayerPrefs.GetInt("NoAds", 0));
    }

    [Fact]
    public void DialogsReachAndroid()
    {
        bridge.ShowStoreDialog(2);
        bridge.ExitGame();
        bridge.Toast("hi");
        bridge.ShowVideoRewardDlg(5);
        bridge.ShowVideoRewardDlg_Gold(7);
        bridge.MoreGame();
        foreach (string text in new[] { "store dialog 2", "exit dialog: Are you sure exit game?", "alert dialog: hi",
            "Reward, Diamond: 5", "Reward, Gold: 7", "+++ MoreGame" })
            Assert.Contains(text, output.ToString());
    }

    [Fact]
    public void ActivationChannel()
    {
        // The channel set in the static constructor must reach both flags.
        Assert.Equal("channel7", AssetsManager.getInstance().whiteFlag);
        Assert.Equal("channel7", AssetsManager.getInstance().billingWhiteFlag);
    }

    [Fact]
    public void RunTime()
    {
        long before = bridge.getRunTime();
        PlayerLoop.Run(1.1f);
        Assert.True(before >= 0);
        // A 1.1 s run must move the value by 1 or 2, which allows rounding of whole-second counts.
        Assert.InRange(bridge.getRunTime() - before, 1, 2);
    }

    [Fact]
    public void VideoButtonText()
    {
        AdVedioCallBack.Instance.SetVideoBtnText();
        // The label starts as "x100" from the static constructor.
        Assert.Equal("x1000", Label("L_Num"));
    }
}
