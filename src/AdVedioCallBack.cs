/*
 * Turns rewarded-video results from the Java ad class into game rewards, delays full-screen ads,
 * and turns taps on the native video icon into video requests. Adunion4Unity.Init creates this
 * GameObject, registers its name with Java and adds the component, whose Awake records startTime
 * and publishes the static instance. The ShowVideoIcon presets choose which reward method is
 * stored, and handleResult invokes it when the result is "1".
 */
using UnityEngine;
using System.Collections;
using BillingManager;
using System;

public class AdVedioCallBack : MonoBehaviour {
    private Action<int> callback_Int;
    private PlayUnityAdsSuccess callback;
    private static AdVedioCallBack mInstance;
    /// <summary>
    /// Holds the getFakeServerTime seconds taken in Awake; getRunTime subtracts it to get the
    /// seconds elapsed since then.
    /// </summary>
    public static long startTime;

    public static AdVedioCallBack Instance
    {
        get
        {
            return mInstance;
        }
    }
     
    void Awake()
    {
        Debug.Log("+++AdVedioCallBack Awake: ");
        // Awake runs inside Adunion4Unity.Init during AddComponent. Adunion4Unity.Instance already
        // holds its object at that point, so this call does not start a second Init.
        SetStartTime();
        mInstance = this;
        DontDestroyOnLoad(gameObject);
    }

    public void handleResult(string result)
    {
        Debug.Log("+++AdVedioCallBack handleResult: " + result);
        if (!string.IsNullOrEmpty(result))
        {
            if (1 == int.Parse(result)){
                Debug.Log("+++AdVedioCallBack");
                // The PlayUnityAdsSuccess callback takes priority; callback_Int runs only when
                // none is set.
                if (null != callback)
                {
                    callback();
                } else if (null != callback_Int) {
                    callback_Int(1);
                }
            }
        }
        // Clearing here makes callback one-shot for any result, failures included, whereas
        // callback_Int stays registered until SetCallback replaces it.
        callback = null;
    }

    public void SetCallback(PlayUnityAdsSuccess action)
    {
        callback = action;
    }

    public void SetCallback(Action<int> action)
    {
        callback_Int = action;
    }

    private IEnumerator IEShowDelay(string adNumber)
    {
        Debug.Log("+++ IEnumerator IEShowDelay()");
        float delayTime;
        // Position "11" waits 1 second and every other position waits 0.3. Because the wait uses
        // realtimeSinceStartup, it keeps running while Time.timeScale is 0.
        if (adNumber == "11")
            delayTime = 1;
        else
            delayTime = 0.3f;
        
        float endTime = Time.realtimeSinceStartup + delayTime;
        while (Time.realtimeSinceStartup < endTime)
            yield return 0;
        Adunion4Unity.Instance.ShowFullScreenAd(adNumber);
        Debug.Log("+++ Show Delay Ad after " + delayTime + " seconds");
    }

    /// <summary>
    /// 开启几秒后弹出广告
    /// </summary>
    public void ShowDelayFullScreen(string adNumber)
    {
        CancelPauseAd();
        Debug.Log("+++ void ShowDelayFullScreen(string adNumber)");
        // Starting the coroutine by its string name lets CancelPauseAd stop it by the same name.
        // Cancelling first leaves at most one delayed ad pending.
        StartCoroutine("IEShowDelay", adNumber);  
    }

    public void CancelPauseAd()
    {
        Debug.Log("+++ void CancelPauseAd()");
        StopCoroutine("IEShowDelay");
    }

    public void LateUpdate()
    {
        // This is polled every frame. A new touch that the Java side reports inside the icon plays
        // the video for the position stored by the last ShowVideoIcon.
        if (Adunion4Unity.Instance.CheckInVideoIconArea())
        {
            Adunion4Unity.Instance.ShowVideoAd(Adunion4Unity.Instance.curADPosition);
        }
    }

    public void SetStartTime()
    {
        startTime = Adunion4Unity.Instance.getFakeServerTime();
    }

    public void SetVideoBtnText()
    {
        GameObject GO_num = GameObject.Find("L_Num");
        UILabel l_label_num = GO_num.GetComponent<UILabel>();
        if (l_label_num.text.Equals("x100"))
        {
            l_label_num.text = "x1000";
        }
    }

    /// <summary>
    /// 获取视频广告奖励：钻石
    /// </summary>
    public void VideoCallBackGem(int id)
    {
        Adunion4Unity.Instance.ShowVideoRewardDlg(20);
        GameDataSave.AddGem(20);
        GameDataSave.SaveGem(GameDataSave.Gem);
        UI_Manage.GetInstance().uiCommon.uiBackMoneyBlood.UpdateMoney();
    }

    /// <summary>
    /// 获取视频广告奖励：金币
    /// </summary>
    public void VideoCallBackGold(int id)
    {
        Adunion4Unity.Instance.ShowVideoRewardDlg_Gold(1000);

        GameDataSave.AddGold(1000);
        GameDataSave.SaveGold(GameDataSave.Gold);
        UI_Manage.GetInstance().uiCommon.uiBackMoneyBlood.UpdateMoney();
    }

    /// <summary>
    /// 获取视频广告奖励：血量
    /// </summary>
    public void VideoCallBackBlood(int id)
    {
        GameDataSave.MinBloodCurNum++;
        UI_Manage.GetInstance().uiPlayingUICreator.CheckBloodHints();
        MonoInstance<UI_Shop>.instance.uiSupply.UpdateState(SupplyType.Blood, 0);
    }

    public void VideoCallBackBigBlood(int id)
    {
        GameDataSave.MaxBloodCurNum++;
        UI_Manage.GetInstance().uiPlayingUICreator.CheckBloodHints();
        MonoInstance<UI_Shop>.instance.uiSupply.UpdateState(SupplyType.Blood, 1);
    }

    public void VideoCallBackBloodMain(int id)
    {
        GameDataSave.MinBloodCurNum++;
        // Unlike VideoCallBackBlood, these Main variants clamp the count to its maximum. For
        // example, a current count of 3 with a maximum of 3 goes to 4 and back to 3.
        GameDataSave.MinBloodCurNum = Mathf.Min(GameDataSave.MinBloodCurNum, GameDataSave.MinBloodMaxNum);
        UI_PlayingUI_BloodAdd.instance.AddBlood();
    }

    public void VideoCallBackBloodBigMain(int id)
    {
        GameDataSave.MaxBloodCurNum++;
        GameDataSave.MaxBloodCurNum = Mathf.Min(GameDataSave.MaxBloodCurNum, GameDataSave.MaxBloodMaxNum);
        UI_PlayingUI_BloodAdd.instance.AddBloodBig();
    }
}
