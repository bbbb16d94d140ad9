/*
 * An unlockable entry whose state is stored as 1 or 0 under shoplistitem_<itemIndex>. On enable it
 * becomes the ShopController's current list item, and only that item drives the shared lock panel.
 */
using UnityEngine;

public class ShopListItem : MonoBehaviour {

	public bool lockOnStart;
	public bool available;
	public int itemIndex;

	ShopController sc;

	void OnEnable () {
		
		sc = ShopController.Instance;
		
		if (sc != null) {
			sc.SetListItem (this);
		} else {
			Debug.LogError ("ShopController not found!");
		}

		//check status
		available = (PlayerPrefs.GetInt ("shoplistitem_" + itemIndex, 0) == 1) ? true : false;

		//if lockOnStart, then set lock
		if (lockOnStart && !available) {
			Lock ();
		} else if (!lockOnStart) {
			Unlock ();
		}
		
	}

	void OnDisable () {
		sc.CloseLockUI ();	
	}

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void UpdateLockUI (bool flag) {
		if (sc != null && sc.currentListItem == this) {
			sc.UpdateLockUI (flag);
		}
	}

	public void Unlock () {
		available = true;
		PlayerPrefs.SetInt ("shoplistitem_" + itemIndex, 1);
		UpdateLockUI (available);
	}
	
	public void Lock () {
		available = false;
		PlayerPrefs.SetInt ("shoplistitem_" + itemIndex, 0);
		UpdateLockUI (available);
	}
}
