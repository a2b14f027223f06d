// Stand-in for the Android side: the Unity player and the ad and pay SDK bridge, each class named
// by the last part of its Java name. It prints what it would show and answers by UnitySendMessage.
using System;
using UnityEngine;

namespace Android
{
    public static class UnityPlayer
    {
        public static AndroidJavaObject currentActivity = new AndroidJavaObject();

        public static void UnitySendMessage(string objectName, string methodName, string message)
        {
            // A missing object is skipped silently in this stub, whereas Unity logs a not-found
            // error. Delivery waits for the next PlayerLoop.Frame.
            PlayerLoop.messages.Enqueue(() => GameObject.Find(objectName)?.SendMessage(methodName, message));
        }
    }

    /// The ad class.
    public static class UnityApiAbuse
    {
        public static AndroidJavaObject activity;
        public static string handleName;
        private static int[] iconRect;

        public static void init(AndroidJavaObject currentActivity)
        {
            activity = currentActivity;
        }

        public static void setHandleName(AndroidJavaObject currentActivity, string name)
        {
            handleName = name;
        }

        public static void showFullAd(AndroidJavaObject currentActivity, string type)
        {
            Console.WriteLine("[Android] full-screen ad " + type);
        }

        public static void showVideo(AndroidJavaObject currentActivity, string type)
        {
            Console.WriteLine("[Android] video ad " + type);
            UnityPlayer.UnitySendMessage(handleName, "handleResult", "1");
        }

        public static void showExitDialog(AndroidJavaObject currentActivity, string msg)
        {
            Console.WriteLine("[Android] exit dialog: " + msg);
        }

        public static void showAlertDialog(string msg)
        {
            Console.WriteLine("[Android] alert dialog: " + msg);
        }

        public static void showVideoIcon(string imgName, string position, int x, int y, int w, int h, bool animation)
        {
            Console.WriteLine("[Android] video icon " + imgName);
            iconRect = new int[] { x, y, w, h };
        }

        public static void hiddenVideoIcon()
        {
            iconRect = null;
        }

        public static bool checkVideoIconClick(float x, float y)
        {
            return iconRect != null && x >= iconRect[0] && x < iconRect[0] + iconRect[2]
                && y >= iconRect[1] && y < iconRect[1] + iconRect[3];
        }
    }

    /// The pay class. It answers unpaid; only a test's own call sets paid.
    public static class UnityPayAbuse
    {
        public static AndroidJavaObject activity;
        public static string handleName;
        public static string channel;
        public static bool paid;

        public static void onCreate(AndroidJavaObject currentActivity)
        {
            activity = currentActivity;
        }

        public static void setHandleName(string name)
        {
            handleName = name;
            if (channel != null)
            {
                UnityPlayer.UnitySendMessage(handleName, "setAsWhite", channel);
                UnityPlayer.UnitySendMessage(handleName, "setAsBillingWhite", channel);
            }
        }

        public static void doCharge(int payid)
        {
            doCharge(payid, "");
        }

        public static void doCharge(int payid, string payStr)
        {
            Console.WriteLine("[Android] charge " + payid + " " + payStr);
            UnityPlayer.UnitySendMessage(handleName, "handleResult", (paid ? "1," : "0,") + payid + "," + payStr);
        }

        public static void showStoreDialog(int pricetype)
        {
            Console.WriteLine("[Android] store dialog " + pricetype);
        }
    }
}
