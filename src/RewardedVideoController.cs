/*
 * Relays a rewarded video's reward to the LockItem that asked for it. ShowRewardedVideo stores the
 * item, and HandleReward unlocks it, then raises OnUpdateLockStateItem for listeners.
 */
using System;
using UnityEngine;
using GoogleMobileAds.Api;

public class RewardedVideoController : MonoBehaviour {

	public static RewardedVideoController Instance;

	public static event Action OnUpdateLockStateItem;

	public string adUnitId;

	/// <summary>
	/// The field initializer creates the ad before Awake, so Awake can subscribe to it.
	/// </summary>
	RewardBasedVideoAd rewardedVideo = new RewardBasedVideoAd ();
	LockItem currentItem;

	void Awake () {
		Instance = this;
		rewardedVideo.OnAdRewarded += HandleReward;
	}

	public void ShowRewardedVideo (LockItem item) {
		currentItem = item;
		rewardedVideo.Show (adUnitId);
	}

	void HandleReward () {
		currentItem.Unlock ();
		UpdateLockStateItem ();
	}

	public void UpdateLockStateItem () {
		if (OnUpdateLockStateItem != null) {
			OnUpdateLockStateItem ();
		}
	}
}
