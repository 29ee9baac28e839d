using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Applies a confirmed gun purchase: deducts the price from saved coins, refreshes the coin label
/// and unlocks the chosen gun.
/// </summary>
public class GunPurchaseManager : MonoBehaviour {

	public int currentGunPrice;
	int currentNumberOfCoins;

	Text txtTotalCoins;

	public GameObject currentBuyingGun;

	public GameObject pnlAcceptBuyGun;
	public GameObject pnlLowCoins;

	GameObject objGunLeftMovement;
	GameObject objGunRightMovement;

	Button btnGunLeftMovement;
	Button btnGunRightMovement;

	public GameObject txtAccept;

	// Use this for initialization
	void Start () {

		//find total coins in game
		GameObject objCoins = GameObject.FindGameObjectWithTag("TotalCoins");
		if (objCoins) {
		
			 txtTotalCoins = objCoins.GetComponent<Text> ();

		}

		//find left and right movement buttons

		objGunLeftMovement = GameObject.FindGameObjectWithTag ("gunLeftMovementButton");
		objGunRightMovement = GameObject.FindGameObjectWithTag ("gunRightMovementButton");

		if(objGunLeftMovement){
			btnGunLeftMovement = objGunLeftMovement.GetComponent<Button> ();
		}
		if(objGunRightMovement){
			btnGunRightMovement = objGunRightMovement.GetComponent<Button> ();
		}

	}
	
	//acceptAndPurchaseGun
	public void acceptAndPurchaseGun(){

		// Coins are reread from PlayerPrefs at purchase time, so level rewards stored by
		// LevelManagerScript are counted.
		int currentPurchasedCoins = PlayerPrefs.GetInt ("coins", 0);
		currentPurchasedCoins = currentPurchasedCoins - currentGunPrice;
		PlayerPrefs.SetInt ("coins", currentPurchasedCoins);

		//setCoins  in  uis
		if (txtTotalCoins) {
			txtTotalCoins.text = "" + currentPurchasedCoins;
		
		}

		//perform some action on upon buy now

		if (currentBuyingGun) {

			// The unlock only runs when the bought object carries GunSelectionWeponScript; the
			// coins are deducted either way.
			if(currentBuyingGun.GetComponent<GunSelectionWeponScript>()){

				currentBuyingGun.GetComponent<GunSelectionWeponScript> ().setStatusOfGameUnlocked();

			}
		}


		//hide low coins & accept 
		deactivatePnlLowCoins();
		deactivatePnlAcceptBuyGun ();
		// Both accept and cancel leave the left and right gun buttons interactable after closing
		// the panels.
		enableLeftMovementGunButton ();
		enableRightMovementGunButton ();
	
	}
	//cancelAndHidePurchasePanel
	public void cancelAndHidePurchasePanel(){

		//hide low coins & accept 
		deactivatePnlLowCoins();
		deactivatePnlAcceptBuyGun ();
		enableLeftMovementGunButton ();
		enableRightMovementGunButton ();
	}

	//accept pannel show hide
	private void activatePnlAcceptBuyGun(){

		if (pnlAcceptBuyGun) {
			pnlAcceptBuyGun.SetActive (true);
		}

	
	}
	
	//accept Pannel show hide
	private void deactivatePnlAcceptBuyGun(){

		if (pnlAcceptBuyGun) {
			pnlAcceptBuyGun.SetActive (false);
		}
	}

	//low coins show hide
	private void activatePnlLowCoins(){

		if (pnlLowCoins) {
			pnlLowCoins.SetActive (true);
		}

	}

	//low coins show hide
	private void deactivatePnlLowCoins(){

		if (pnlLowCoins) {
			pnlLowCoins.SetActive (false);
		}
	}

	//enableLeftMovementGunButton
	private void enableLeftMovementGunButton(){

		if (btnGunLeftMovement) {
			btnGunLeftMovement.interactable = true;
		}

	}
	//discabel left gun button
	private void disableLeftMovementGunButton(){

		if (btnGunLeftMovement) {
			btnGunLeftMovement.interactable = true;
		}

	}

	//enable right movement
	private void enableRightMovementGunButton(){

		if (btnGunRightMovement) {
			btnGunRightMovement.interactable = true;
		}

	}
	//discabel right gun button
	private void disableRightMovementGunButton(){

		if (btnGunRightMovement) {
			btnGunRightMovement.interactable = false;
		}

	}
}
