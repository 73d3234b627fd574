// Stand-in for the ConsoliAds ads SDK: one persistent ad object that prints the ads it would show.
using System;
using ConsoliHelpers.Advertisement;
using UnityEngine;

namespace ConsoliHelpers.Advertisement
{
    public enum AdKind { Interstitial, RewardedVideo }
}

public class ConsoliAds : MonoBehaviour
{
    private static ConsoliAds instance;

    private bool rewardedVideoReady = true;

    // Raised when a rewarded video has been watched to its end.
    public static event Action onRewardedVideoAdCompletedEvent;

    public static ConsoliAds Instance
    {
        get
        {
            if (instance == null)
            {
                // FindObjectOfType gives a live instance or a plain null, so ?? is safe here.
                instance = FindObjectOfType<ConsoliAds>() ?? new GameObject("ConsoliAds").AddComponent<ConsoliAds>();
                DontDestroyOnLoad(instance.gameObject);
            }
            return instance;
        }
    }

    // Whether a rewarded video is loaded and can be shown; the host or a test turns it off.
    public void SetRewardedVideoReady(bool ready) => rewardedVideoReady = ready;

    public void ShowInterstitial(int sceneIndex) => Print(AdKind.Interstitial, "shown", sceneIndex);

    public bool IsRewardedVideoAvailable(int sceneIndex) => rewardedVideoReady;

    public void ShowRewardedVideo(int sceneIndex)
    {
        if (!rewardedVideoReady)
        {
            Print(AdKind.RewardedVideo, "not shown: none is ready", sceneIndex);
            return;
        }
        Print(AdKind.RewardedVideo, "shown and played to its end", sceneIndex);
        onRewardedVideoAdCompletedEvent?.Invoke();
    }

    private static void Print(AdKind kind, string what, int sceneIndex) => Debug.Log("Ad: " + kind + " " + what + " (scene " + sceneIndex + ")");
}
