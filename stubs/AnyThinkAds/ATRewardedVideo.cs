// Stand-in for the AnyThink (TopOn) ads SDK (AnyThinkAds.Api.ATRewardedVideo and its listener):
// sells nothing, the video plays at once. loadVideoAd loads asynchronously, as the SDK does: the placement
// is ready LoadFrames frames later (0.3 s of game time), and then, when it was not ready yet, the listener
// hears onRewardedVideoAdLoaded; showAd plays a ready ad and calls play
// start, play end, onReward and closed (isReward true), in that order; with no ad ready it calls
// onRewardedVideoAdPlayFail. Callbacks go to the listener set at the time they run, on the engine's
// main loop (UnityEngine.EngineLoop.Post), as the SDK delivers them.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace AnyThinkAds.Api
{
    public class ATCallbackInfo { }

    public interface ATRewardedVideoListener
    {
        void onRewardedVideoAdLoaded(string placementId);
        void onRewardedVideoAdLoadFail(string placementId, string code, string message);
        void onRewardedVideoAdPlayStart(string placementId, ATCallbackInfo callbackInfo);
        void onRewardedVideoAdPlayEnd(string placementId, ATCallbackInfo callbackInfo);
        void onRewardedVideoAdPlayFail(string placementId, string code, string message);
        void onRewardedVideoAdPlayClosed(string placementId, bool isReward, ATCallbackInfo callbackInfo);
        void onRewardedVideoAdPlayClicked(string placementId, ATCallbackInfo callbackInfo);
        void onReward(string placementId, ATCallbackInfo callbackInfo);
    }

    public class ATRewardedVideo
    {
        public static readonly ATRewardedVideo Instance = new ATRewardedVideo();

        readonly HashSet<string> ready = new HashSet<string>();
        ATRewardedVideoListener listener;

        public void setListener(ATRewardedVideoListener listener) { this.listener = listener; }

        public bool hasAdReady(string placementId) { lock (ready) return ready.Contains(placementId); }

        /// <summary>Frames a load takes (0.3 s of game time).</summary>
        const int LoadFrames = 15;

        public void loadVideoAd(string placementId, Dictionary<string, string> pairs)
        {
            lock (ready) if (ready.Contains(placementId)) return;
            int frames = LoadFrames;
            Action loaded = null;
            loaded = () =>
            {
                if (--frames > 0) return;
                EngineLoop.OnFrame -= loaded;
                lock (ready) if (!ready.Add(placementId)) return;
                Call(() => listener?.onRewardedVideoAdLoaded(placementId));
            };
            EngineLoop.OnFrame += loaded;
        }

        public void showAd(string placementId)
        {
            bool had;
            lock (ready) had = ready.Remove(placementId);
            if (!had)
            {
                EngineLoop.Post(() => Call(() => listener?.onRewardedVideoAdPlayFail(placementId, "-1", "no ad ready")));
                return;
            }
            var info = new ATCallbackInfo();
            EngineLoop.Post(() =>
            {
                Call(() => listener?.onRewardedVideoAdPlayStart(placementId, info));
                Call(() => listener?.onRewardedVideoAdPlayEnd(placementId, info));
                Call(() => listener?.onReward(placementId, info));
                Call(() => listener?.onRewardedVideoAdPlayClosed(placementId, true, info));
            });
        }

        /// <summary>One callback; an error in it is logged and does not stop the others.</summary>
        internal static void Call(Action callback)
        {
            try { callback(); }
            catch (Exception e) { Debug.LogError(e.ToString()); }
        }
    }
}
