/*
 * Receives string results from the Android Java pay layer and passes them into the game.
 * Adunion4Unity.Init creates the GameObject named "AdPayCallback", gives that name to the Java pay
 * class and adds this component. Awake then publishes the static instance and keeps it across
 * scene loads, and a caller registers a callback with SetCallback before handleResult arrives.
 */
using UnityEngine;
using System;

public class AdPayCallback : MonoBehaviour {

    /**读取APK成功回调*/
    public void setAsWhite(string flag)//flag为java传递过来的激活渠道
    {
        AssetsManager.getInstance().setAsWhite(flag);
    }

    public void setAsBillingWhite(string flag)//flag为java传递过来的激活渠道
    {
        AssetsManager.getInstance().setAsBillingWhite(flag);
    }

    /**支付回调*/
    private Action<string> callback_Str;
    private static AdPayCallback mInstance;

    public static AdPayCallback Instance
    {
        get
        {
            return mInstance;
        }
    }


    void Awake()
    {
        Debug.Log("+++AdPayCallback Awake: ");
        mInstance = this;
        DontDestroyOnLoad(gameObject);
    }

    /// <summary>
    /// A result like "1,5,abc" counts as success: CheckADFree(5) runs, then the stored callback
    /// gets "abc" and is cleared, so each SetCallback serves one purchase. Any first field other
    /// than "1" is ignored.
    /// </summary>
    public void handleResult(string result)
    {
        Debug.Log("+++AdPayCallback handleResult: " + result);
        if (!string.IsNullOrEmpty(result))
        {
            string[] str = result.Split(',');
            if (str[0].Equals("1"))
            {
                Debug.Log("+++AdPayCallback payid : " + str[1]);
                Debug.Log("+++AdPayCallback payStr : " + str[2]);
                CheckADFree(int.Parse(str[1]));
                if (null != callback_Str)
                {
                    callback_Str(str[2]);
                    callback_Str = null;
                }
            }
        }
    }

    public void SetCallback(Action<string> action)
    {
        callback_Str = action;
    }
    
    /**
    *	购买所有VIP之后，去掉攻略和hub的广告
    */
    public void CheckADFree(int payID)
    {
        // Pay ids 0 and 6 leave the NoAds flag alone; every other id sets it to 1, which
        // ShowBanner checks.
        switch (payID)
        {
            case 0: //攻略
                break;
            case 6: //hub
                break;
            default:
                PlayerPrefs.SetInt("NoAds", 1);
                break;
        }
    }
}
