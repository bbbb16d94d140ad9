/*
 * Keeps a contact locked until a rewarded video unlocks it. The unlocked state is saved under
 * "lockitem_" plus itemIndex and is read back on each enable to toggle lockUI.
 */
using UnityEngine;

public class LockItem : MonoBehaviour {

	public bool available;
	public int itemIndex;

	public GameObject lockUI;

	void OnEnable () {
		//check status
		available = (PlayerPrefs.GetInt ("lockitem_" + itemIndex, 0) == 1) ? true : false;
		lockUI.SetActive (!available);
	}

	void OnClick () {
		// A locked item opens through its rewarded video.
		if (!available) {
			RewardedVideoController.Instance.ShowRewardedVideo (this);
		}
	}

	public void Unlock () {
		available = true;
		PlayerPrefs.SetInt ("lockitem_" + itemIndex, 1);
		lockUI.SetActive (false);
	}
}
