/*
 * Wraps a Java-side IgawLiveOpsPopupEventManager. The constructor fetches Unity's current activity
 * and builds that Java object from the activity and a proxy around the given C# listener, keeping
 * the handle in a field.
 */
using UnityEngine;

namespace IgaworksUnityAOS
{
    namespace IgawLiveOpsPopupEventManager
    {


        class LiveOpsPopupEventManagerPlugin
        {

            AndroidJavaObject popupEventMgrAndroidObject;

            public LiveOpsPopupEventManagerPlugin(IgawLiveOpsPopupUnityEventListener listener)
            {
                AndroidJavaClass unityper = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
                AndroidJavaObject context = unityper.GetStatic<AndroidJavaObject>("currentActivity");
                popupEventMgrAndroidObject = new AndroidJavaObject("com.igaworks.unity.plugin.IgawLiveOpsPopupEventManager"
                                                                       , context, new AJPLiveOpsPopupUnityEventListener(listener));
            }
        }

    }
}
