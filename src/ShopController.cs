/*
 * Holds the shop's stored currency, the shared dialog, shop and lock panels, and the currently
 * selected items. ShopItem.ShowDialog selects itself and opens the dialog. DialogYes checks the
 * price, lets the item's Buy deduct the cost through AddCurrency, and plays a success or a deny
 * sound. Currency is written under shopcurrency on every change.
 */
using UnityEngine;

public class ShopController : MonoBehaviour {

	public static ShopController Instance;
	
	public bool clearPrefsOnStart;

	public int currency;

	public UILabel currencyLabel;
	public UILabel buyPriceLabel;

	public ShopListItem currentListItem;
	public ShopItem currentShopItem;

	public GameObject shopUI;
	public GameObject dialogUI;
	public GameObject lockUI;

	public AudioClip successSound;
	public AudioClip denySound;

	public AudioSource aSource;

	void Awake () {
		// Wipes every PlayerPrefs key, not only the shop's, before currency is read, so currency
		// starts at 0.
		if (clearPrefsOnStart) {
			PlayerPrefs.DeleteAll ();
		}
		Instance = this;
		
		//init currency
		currency = PlayerPrefs.GetInt ("shopcurrency", 0);
		UpdateCurrencyUI ();
		
		InitAudioSource ();
	}
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void InitAudioSource () {
		// Adds a new AudioSource; spatialBlend 0 makes it fully 2D, so one-shots ignore listener
		// position.
		aSource = gameObject.AddComponent <AudioSource> ();
		aSource.spatialBlend = 0;	
	}
	
	public void AddCurrency (int value) {
		currency += value;
		SaveCurrency ();
		UpdateCurrencyUI ();
	}
	
	public void UpdateLockUI (bool flag) {
		// The shared lock panel is visible only while flag is false, meaning the current list item
		// is locked.
		lockUI.SetActive (!flag);	
	}
	
	public void CloseLockUI () {
		lockUI.SetActive (false);	
	}
	
	public void SetListItem (ShopListItem item) {
		if (currentListItem != item) {
			currentListItem = item;
		}
	}
	
	public void SetShopItem (ShopItem item) {	
		if (currentShopItem != item) {
			currentShopItem = item;
			buyPriceLabel.text = currentShopItem.price.ToString ();
		}
	}
	
	public void ShowDialog () {
		dialogUI.SetActive (true);
	}
	
	public void CloseDialog () {
		dialogUI.SetActive (false);
	}
	
	public void DialogYes () {
		if (CanBuy (currentShopItem.price)) {	
			CloseDialog ();
			currentShopItem.Buy ();
			UpdateCurrencyUI ();
			PlaySound (successSound);
		} else {
			PlaySound (denySound);
		}	
	}
	
	public void ShowShop () {
		shopUI.SetActive (true);
	}
	
	public void CloseShop (){
		shopUI.SetActive (false);
	}
	
	public void UpdateCurrencyUI () {
		currencyLabel.text = currency.ToString ();
	}
	
	public bool CanBuy (int price) {	
		// Equal amounts pass: a currency of 100 buys an item priced 100.
		if (currency >= price) {
			return true;
		} else {
			return false;	
		}
	}
	
	public void PlaySound (AudioClip clip) {
		aSource.PlayOneShot (clip);
	}

	public void SaveCurrency () {
		PlayerPrefs.SetInt ("shopcurrency", currency);
	}
	
}
