/*
 * Bridges Unity to two Java classes, one for ads and one for payments, through AndroidJavaClass
 * static calls, most of which pass the current Android activity. A lazily created singleton runs
 * Init once; Init loads both classes, initialises them, and creates the two callback GameObjects
 * whose names Java is given for replies. The video icon state also lives here: ShowVideoIcon
 * records that an icon is up and its position, AdVedioCallBack.LateUpdate polls
 * CheckInVideoIconArea, and the numbered presets pick the reward callback. The class also supplies
 * a local seconds clock used to measure run time.
 */
using UnityEngine;
using System;

public class Adunion4Unity
{
    #region Single instance
    private static Adunion4Unity mInstance = null;

    public static Adunion4Unity Instance
    {
        get
        {
            if (mInstance == null)
            {
                // mInstance is assigned before Init so that the AdVedioCallBack Awake triggered by
                // Init, which reads Instance, gets this object instead of building another.
                mInstance = new Adunion4Unity();
                mInstance.Init();
            }
            return mInstance;
        }
    }

    #endregion Single instance
    private AndroidJavaClass mAndroidAdClass;
    private AndroidJavaClass mAndroidPayClass;
    private AndroidJavaObject mActivity;
    private bool isShowVideoIcon = false;
    public static bool needVideoIcon;
    public static bool needVideoIcon2;
    private readonly string AndroidAdClassName = "com.norvomex.cowboygunwar.unity.UnityApiAbuse";
    private readonly string UnityPlayerName = "com.unity3d.player.UnityPlayer";
    private readonly string AndroidPayClassName = "com.norvomex.cowboygunwar.unity.UnityPayAbuse";

    private void Init()
    {
        if (mAndroidAdClass == null)
            mAndroidAdClass = new AndroidJavaClass(AndroidAdClassName);

        if (mAndroidPayClass == null)
            mAndroidPayClass = new AndroidJavaClass(AndroidPayClassName);

        // The activity is read once from UnityPlayer.currentActivity and reused for every later
        // call that needs it.
        if (mActivity == null)
        {
            using (AndroidJavaClass jc = new AndroidJavaClass(UnityPlayerName))
            {
                mActivity = jc.GetStatic<AndroidJavaObject>("currentActivity");
            }
        }

        if (mAndroidAdClass != null && mActivity != null)
            mAndroidAdClass.CallStatic("init", mActivity);
        if (mAndroidPayClass != null && mActivity != null)
            mAndroidPayClass.CallStatic("onCreate", mActivity);

        // Each callback object is named to match what Java is given; because Instance calls Init
        // only once, only one pair is created.
        GameObject videoCallBackGO = new GameObject();
        videoCallBackGO.name = "AdVedioCallBack";
        SetHandleName(videoCallBackGO.name);
        videoCallBackGO.AddComponent<AdVedioCallBack>();

        GameObject payCallbackGO = new GameObject();
        payCallbackGO.name = "AdPayCallback";
        if (mAndroidPayClass != null)
            mAndroidPayClass.CallStatic("setHandleName", payCallbackGO.name); //设置支付回调对象
        payCallbackGO.AddComponent<AdPayCallback>();
    }

    private void SetHandleName(string name)
    {
        mAndroidAdClass.CallStatic("setHandleName", mActivity, name);
    }

    public void ShowBanner(string position)
    {      
        // Banners are only logged, and only while NoAds is 0; nothing is shown natively.
        if (PlayerPrefs.GetInt("NoAds", 0) == 0)
            Debug.Log("+++ ShowBanner: " + position);
    }

    public void CloseBanner()
    {
        Debug.Log("+++ CloseBanner: ");
    }

    public void ShowFullScreenAd(string type)
    {   
        Debug.Log("if (PlayerPrefs.GetInt(\"NoAds\", 0) == 0)");
        Debug.Log("+++ ShowFullScreenAd: " + type);
        mAndroidAdClass.CallStatic("showFullAd", mActivity, type);
    }

    public void ShowVideoAd(string type)
    {
        Debug.Log("+++ ShowVideoAd: " + type);
        mAndroidAdClass.CallStatic("showVideo", mActivity, type);
    }

    public void MoreGame()
    {
        Debug.Log("+++ MoreGame: ");
    }

    public void ExitGame()
    {
		if(mAndroidAdClass != null){
			Debug.Log("+++ ExitGame: ");
			mAndroidAdClass.CallStatic("showExitDialog", mActivity, "Are you sure exit game?");
		}
    }

    public void Toast(string msg)
    {
        Debug.Log("+++ Show Toast:" + msg);
        mAndroidAdClass.CallStatic("showAlertDialog", msg);
    } 

    public void Pay(int payid)
    {
        // Both Pay overloads call doCharge and do nothing when the pay class is null. This
        // overload sends only the id.
        if (mAndroidPayClass != null)
        {
            Debug.Log("+++ pay id: " + payid);
            mAndroidPayClass.CallStatic("doCharge", payid);
        }
    }

    public void Pay(int payid, string payStr)
    {
        if (mAndroidPayClass != null)
        {
            Debug.Log("+++ pay id: " + payid);
            Debug.Log("+++ pay Str: " + payStr);
            mAndroidPayClass.CallStatic("doCharge", payid, payStr);
        }
    }

    /// <summary>
    /// 激励视频结束游戏奖励弹框
    /// </summary>
    public void ShowVideoRewardDlg(int gem)
    {
        string msg = string.Format("Congratulations! Get Reward, Diamond: {0}", gem);
        Toast(msg);
    }

    public void ShowVideoRewardDlg_Gold(int gold)
    {
        string msg = string.Format("Congratulations! Get Reward, Gold: {0}", gold);
        Toast(msg);
    }

    public void ShowVideoIcon(string imgName, string position, int x, int y, int w, int h, bool animation)
    {
        // isShowVideoIcon gates CheckInVideoIconArea, and curADPosition is the position
        // ShowVideoAd receives when the icon is tapped.
        isShowVideoIcon = true;
        curADPosition = position;
        mAndroidAdClass.CallStatic("showVideoIcon", imgName, position, x, y, w, h, animation);
    }

    public void HiddenVideoIcon()
    {
        // Clearing the flag stops LateUpdate from hit-testing touches; curADPosition keeps its
        // last value.
        isShowVideoIcon = false;
        mAndroidAdClass.CallStatic("hiddenVideoIcon");

    }

    public void ShowVideoIcon()
    {
        // Each preset passes an image name, a position string, x, y, w, h and an animation flag,
        // then stores the matching reward handler. For example, preset 2 uses position "36" and
        // rewards 1000 gold through VideoCallBackGold.
        ShowVideoIcon("freeRefresh_icon", "35", 34, 98, 160, 100, true);
        AdVedioCallBack.Instance.SetCallback(UI_Shop_BoxInfo.instance.VideoCallBack);
    }

    public void ShowVideoIcon2()
    {
        ShowVideoIcon("freeGold_icon", "36", 70, 10, 110, 120, true);
        AdVedioCallBack.Instance.SetCallback(AdVedioCallBack.Instance.VideoCallBackGold);
    }

    public void ShowVideoIcon3()
    {
        ShowVideoIcon("freeGems_icon", "37", 97, 70, 196, 350, true);
        AdVedioCallBack.Instance.SetCallback(AdVedioCallBack.Instance.VideoCallBackGem);
    }

    public void ShowVideoIcon4()
    {
        ShowVideoIcon("freeGold_icon2", "38", 97, 70, 196, 350, false);
        AdVedioCallBack.Instance.SetCallback(AdVedioCallBack.Instance.VideoCallBackGold);
    }

    public bool CheckInVideoIconArea()
    {
        if (isShowVideoIcon == false)
            return false;

        // Only the first touch is tested, and only in its Began phase, so a held finger triggers
        // one check. Its Unity screen coordinates go to the Java hit test.
        if (Input.touchCount > 0)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Began)
            {
                float x = Input.GetTouch(0).position.x;
                float y = Input.GetTouch(0).position.y;
                bool flag = mAndroidAdClass.CallStatic<bool>("checkVideoIconClick", x, y);
                Debug.Log("+++ CheckInVideoIconArea : x: " + x + " y: " + y + "flag: " + flag);
                return flag;
            }
        }
        return false;
    }

    public long getFakeServerTime()
    {
        // The value is local DateTime.Now minus 1970-01-01, so it follows local time rather than
        // UTC. Integer division drops fractions, so 90.7 seconds gives 90.
        DateTime epoch = new DateTime(1970, 1, 1);
        var timeSpan = DateTime.Now - epoch;
        return timeSpan.Ticks / TimeSpan.TicksPerSecond;
    }

    public long getRunTime()
    {
        // Returns the seconds since AdVedioCallBack.Awake set startTime. Before that Awake,
        // startTime is zero, so the full clock value is returned.
        return getFakeServerTime() - AdVedioCallBack.startTime;
    }

    /// <summary>
    /// Every ShowVideoIcon call overwrites this value, and AdVedioCallBack.LateUpdate reads it.
    /// </summary>
    public string curADPosition = "30";

    public void ShowStoreDialog(int pricetype)
    {
        if (mAndroidPayClass != null)
        {
            Debug.Log("+++ ExitGame: ");
            mAndroidPayClass.CallStatic("showStoreDialog",pricetype);
        }
    }

    public void CheckObj(GameObject obj)
    {
    }
}
