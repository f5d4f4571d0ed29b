// Stand-in for the AnyThink (TopOn) ads SDK (AnyThinkAds.Api.ATSDKAPI): initialising always
// succeeds; the listener hears initSuccess on the engine's main loop.
using UnityEngine;

namespace AnyThinkAds.Api
{
    public interface ATSDKInitListener
    {
        void initSuccess();
        void initFail(string message);
    }

    public class ATSDKAPI
    {
        public static void initSDK(string appId, string appKey) => initSDK(appId, appKey, null);

        public static void initSDK(string appId, string appKey, ATSDKInitListener listener)
        {
            if (listener != null) EngineLoop.Post(() => ATRewardedVideo.Call(() => listener.initSuccess()));
        }
    }
}
