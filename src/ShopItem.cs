/*
 * A buyable item whose quantity is stored under shopitem_<itemIndex>_quantity. OnEnable reloads
 * the quantity and locks the item once it reaches maxQuantity. Buy, called from
 * ShopController.DialogYes, adds one, charges the price and can unlock a linked ShopListItem,
 * while UseItem spends one. Lock and Unlock keep the lock overlay, the buy button and the optional
 * labels in step with availability.
 */
using UnityEngine;

public class ShopItem : MonoBehaviour {
	
	public ShopListItem unlockableItem;
	
	public bool available;
	public int itemIndex;
	public int maxQuantity = 9;
	public int currentQuantity;
	
	public UILabel priceLabel;
	public UILabel quantityLabel;
	
	public bool hideQuantityOnDisable;
	
	public int price = 100;
	
	public GameObject lockUI;

	public UIButton buyButton;

	ShopController sc;

	void OnEnable () {

		if (buyButton == null) {
			buyButton = GetComponent <UIButton>();
		}

		currentQuantity = PlayerPrefs.GetInt ("shopitem_" + itemIndex + "_quantity", 0);
		
		//check if other item setup as available
		if (currentQuantity >= 0 && currentQuantity < maxQuantity) {
			available = true;
		} else {
			available = false;
		}
		
		//check available status after start
		if (!available) {	
			Lock ();
		} else {
			Unlock ();
		}
		
		//init labels
		
		//PriceLabel
		UpdatePriceLabel ();
		
	}

	void Awake () {
		
	}

	// Use this for initialization
	void Start () {
		// sc is set only here, so ShowDialog and Buy rely on Start having run and on
		// ShopController.Awake having set Instance first.
		sc = ShopController.Instance;
		
		if (sc == null) {
			Debug.LogError ("ShopController not found!");
		}
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void UpdateQuantityLabel () {
		if (quantityLabel) {
			quantityLabel.text = currentQuantity.ToString ();
		}
	}
	
	void UpdatePriceLabel () {
		if (priceLabel) {
			priceLabel.text = price.ToString ();
		}
	}
	
	public void ShowDialog () {
		sc.SetShopItem (this);
		sc.ShowDialog ();
	}
	
	public void Buy () {
		
		// Buy needs both availability and enough currency; AddCurrency(-price) then deducts the
		// cost, saves the currency and refreshes its label.
		if (available && sc.CanBuy (price)) {
			if (currentQuantity < maxQuantity) {	
				
				//increase quantity by 1
				currentQuantity ++;
				
				PlayerPrefs.SetInt ("shopitem_" + itemIndex + "_quantity", currentQuantity);

				//decrease currency 
				sc.AddCurrency (-price);
				UpdateQuantityLabel ();
				// Example: a quantity of 8 out of 9 becomes 9 here, and the item locks.
				if (currentQuantity == maxQuantity) {
					Lock ();
				}
				
				//unlock unlockableItem
				if (unlockableItem != null && !unlockableItem.available) {
					unlockableItem.Unlock ();
				}				
			}	
		}
	}
	
	public void Unlock () {
		available = true;
		UpdateQuantityLabel ();
		UpdateLockUI (available);
	}
	
	public void Lock () {
		available = false;
		UpdateLockUI (available);
	}
	
	void UpdateLockUI (bool flag) {
		
		//set lockUI
		if (lockUI != null) {
			lockUI.SetActive (!flag);
		}

		if (buyButton != null) {
			buyButton.isEnabled = flag;
		}

		// With hideQuantityOnDisable, a locked item also hides its price and quantity labels.
		if (hideQuantityOnDisable) {
			//switch on/off quantityLabel
			if (quantityLabel) {
				quantityLabel.gameObject.SetActive (flag);
			}
			
			//switch on/off priceLabel
			if (priceLabel) {
				priceLabel.gameObject.SetActive (flag);
			}
		}
	}
	
	/// <summary>
	/// Uses the item. Decrease quantity by 1
	/// </summary>
	public void UseItem () {
		if (currentQuantity > 0) {
			currentQuantity --;
			UpdateQuantityLabel ();
			PlayerPrefs.SetInt ("shopitem_" + itemIndex + "_quantity", currentQuantity);
		}
	}
}
