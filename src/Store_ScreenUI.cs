/*
 * Runs the store screen with tabbed panels. Start opens panel 1, and tab clicks swap the visible
 * panel. Item clicks pass the current panel and item index to Store_Inventroy.ItemClicked.
 * popUP_Status shows the purchase result that ItemClicked records in Constants.isValidPurchase. It
 * also sets Constants.isDialougeScreen, which makes TopBarUI ignore its buttons until the popup is
 * closed.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Store_ScreenUI : MonoBehaviour {


    public GameObject[] ref_Btns, ref_Pannles ;
	public List<int> Pannels_List;
	public GameObject Video_Dialouge;
	public GameObject congrats_Dialouge_Btns;
	public GameObject not_Enough_Cash_Dialouge_Btns;
	public GameObject IsPurchaseSuccessDialouge;
	public Text PurchaseDialougeHeading, PurchaseDialougeDescription;

	int currentpannel, previouspannel;	

	void Start()
	{
		congrats_Dialouge_Btns.SetActive(false);
		not_Enough_Cash_Dialouge_Btns.SetActive(false);
		Singleton<Game_Controller>.Instance.ref_Store_ScreenUI = this;
		currentpannel = 1;
		previouspannel = 0;
		// Starting from an empty list, this Add and the one inside ChangePannel(1) give [1, 1],
		// and ChangePannel's Remove of the previous panel leaves [1].
		Pannels_List.Add(currentpannel);
		ChangePannel(currentpannel);
	}
    public void ButtonClicked(int ItemIndex)
    {
		StartCoroutine(butttonClick(ItemIndex));
    }

	public void SubItemClicked(int Index)
	{
		StartCoroutine(SubItemClick(Index));
	}

	public void BasicButtonClicked(string name)
	{
		StartCoroutine(BaiscButtonClick(name));
	}
	
	IEnumerator SubItemClick(int ChildIndex)
	{
		Singleton<Game_Controller>.Instance.ref_soundController._BtnSound();
		 
		yield return new WaitForSeconds(0.1f);
		// The panel index doubles as the inventory type index, so items on panel 1 are bought as
		// weapons.
		Singleton<Game_Controller>.Instance.ref_Store_Inventory.ItemClicked(currentpannel, ChildIndex);

	}
	IEnumerator butttonClick(int ParentIndex)
    {
		Singleton<Game_Controller>.Instance.ref_soundController._BtnSound();
 		yield return new WaitForSeconds(0.1f);

		// Index 2 is not a panel here; it calls Game_Controller.unlockNextLevel instead.
		if (ParentIndex != 2)
		{
			ChangePannel(ParentIndex);
		}
		else 
		{
			Singleton<Game_Controller>.Instance.unlockNextLevel();
		}
    }

	public void popUP_Status(bool status)
	{
		if (Constants.isValidPurchase)
		{
			congrats_Dialouge_Btns.SetActive(true); 
			not_Enough_Cash_Dialouge_Btns.SetActive(false);
			PurchaseDialougeHeading.text = "Congrats";
			PurchaseDialougeDescription.text = "You Bought Successfully!";
		}else
		{
			not_Enough_Cash_Dialouge_Btns.SetActive(true);
			congrats_Dialouge_Btns.SetActive(false);
			PurchaseDialougeHeading.text = "Not Enough Cash";
			PurchaseDialougeDescription.text = "Watch Video To Earn Cash Or Go To Store To Purchase Cash";
		}
		IsPurchaseSuccessDialouge.SetActive(status);
		Constants.isDialougeScreen = status;
	}

	IEnumerator BaiscButtonClick(string name)
	{
		Singleton<Game_Controller>.Instance.ref_soundController._BtnSound();

		yield return new WaitForSeconds(0.1f);

		switch (name)
		{
			case "Cancel":
				{
					popUP_Status(false);
					break;
				}
			case "Store":
				{
					popUP_Status(false);
					// Screen 4 is the same screen TopBarUI opens for IAP.
					Singleton<Game_Controller>.Instance.ref_UIScreens.setScreen(4);
					break;
				}
			case "Video":
				{
					Video_Dialouge.SetActive(true);
					break;
				}

		}
	}

	void ChangePannel(int Index)
	{
		// Only tabs 0 and 1 have buttons: the open tab's button is disabled and the other one is
		// enabled.
		if (Index == 0)
		{
			ref_Btns [1].GetComponent<Button> ().interactable = true;
			ref_Btns[0].GetComponent<Button>().interactable = false;
		}
		else if (Index == 1)
		{
			ref_Btns [1].GetComponent<Button> ().interactable = false;
			ref_Btns[0].GetComponent<Button>().interactable = true;
		}
		previouspannel = currentpannel;
        ref_Pannles[previouspannel].SetActive(false);
		currentpannel = Index;
        ref_Pannles[currentpannel].SetActive(true);
		// Going from panel 1 to 0 hides panel 1 and shows panel 0, and the list goes [1] to [1, 0]
		// to [0].
		Pannels_List.Add(currentpannel);
		Pannels_List.Remove(previouspannel);
	}
}
