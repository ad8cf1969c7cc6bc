/*
 * Calls static methods of an Android Java plugin class to start crash reporting with an app id or
 * request a test crash, returning the Java boolean; each wrapper is disposed after its call.
 */
using UnityEngine;

public class Crittercism : MonoBehaviour 
{

    public bool Initialize(string app_id)
    {
        using AndroidJavaClass cls = new AndroidJavaClass("com.brinerel.unitymessaging.UnityMessaging");
        return cls.CallStatic<bool>("initCrittercism", app_id);
    }

    public bool CrashTest()
    {
        Application.CancelQuit();
        using AndroidJavaClass cls = new AndroidJavaClass("com.brinerel.unitymessaging.UnityMessaging");
        return cls.CallStatic<bool>("testCrash");
    }
}
