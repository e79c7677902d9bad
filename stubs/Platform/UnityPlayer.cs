// Stand-in for the platform SDK's Android side (outside code): the sign-in service and the Java
// activity that CrystalForAndroid reaches through the engine's Java bridge as
// com.unity3d.player.UnityPlayer.currentActivity. Sign-in is not rebuilt: a login or relogin hands
// the game a signed-in account as the SDK does, by a Unity message to the bridge object
// (ThirdPlatformAccess) that calls OnLoginCallBack with the account's token, here the account
// name in the SDK_ACCOUNT setting (an environment variable), or this device's id when it is unset;
// a relogin reports the sign-out (OnLogoutCallBack) before it.
// The centre server judges that token. Facebook sharing is not rebuilt either: the share dialog
// (configuration key 15_7_...) reports the post shared to OnFBShareViewCallBack. Every other call
// of the activity does nothing, and a configuration key it does not serve reads as null.
using System;
using System.Collections;
using UnityEngine;

namespace com.unity3d.player
{
    public static class UnityPlayer
    {
        public static readonly SdkActivity currentActivity = new SdkActivity();

        // The player delivers a message to the named object's scripts on the main thread, at a
        // later frame.
        public static void UnitySendMessage(string gameObject, string method, string message)
        {
            CoDelegator.Coroutine(Deliver(gameObject, method, message));
        }

        static IEnumerator Deliver(string gameObject, string method, string message)
        {
            yield return null;
            GameObject target = GameObject.Find(gameObject);
            if (target != null)
                target.SendMessage(method, message);
        }
    }

    public class SdkActivity
    {
        public void processSDKLogin()
        {
            string account = Environment.GetEnvironmentVariable("SDK_ACCOUNT");
            UnityPlayer.UnitySendMessage("ThirdPlatformAccess", "OnLoginCallBack", string.IsNullOrEmpty(account) ? SystemInfo.deviceUniqueIdentifier : account);
        }

        // A relogin (switching account, or logging out from the game) signs the account out first,
        // as the SDK reports to the game, then in again.
        public void processSDKReLogin(int isSwitchAccount)
        {
            UnityPlayer.UnitySendMessage("ThirdPlatformAccess", "OnLogoutCallBack", string.Empty);
            processSDKLogin();
        }

        public string getSDKConfig(string config)
        {
            if (config.StartsWith("15_7_"))
                UnityPlayer.UnitySendMessage("ThirdPlatformAccess", "OnFBShareViewCallBack", "1");
            return null;
        }
    }
}
