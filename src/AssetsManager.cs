/*
 * A lazily created singleton that stores the two channel flags. Each setter logs the value and
 * overwrites its flag.
 */
using UnityEngine;

public class AssetsManager
{
    private static AssetsManager mInstance;
    public string whiteFlag;
    public string billingWhiteFlag;

    public static AssetsManager getInstance()
    {
        if (mInstance == null)
        {
            mInstance = new AssetsManager();
        }
        return mInstance;
    }

    /**激活渠道*/
    public void setAsWhite(string flag)
    {
        Debug.Log("+++ AssetsManager setAsWhite: " + flag);
        whiteFlag = flag;
    }

    public void setAsBillingWhite(string flag)
    {
        Debug.Log("+++ AssetsManager setAsBillingWhite: " + flag);
        billingWhiteFlag = flag;
    }
}
