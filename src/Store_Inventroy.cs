/*
 * Keeps the player's gold, gems, armor, medkits and weapon ownership in PlayerPrefs and runs store
 * purchases. Store_ScreenUI passes the open panel and item to ItemClicked. ItemClicked checks the
 * price against gold with isValidPurchase, takes the gold, grants the item, records the outcome in
 * Constants.isValidPurchase and asks the store screen to show its popup. Most writes end with
 * UpdateUI, which raises ActionHandler.Update_UI. Type index 1 holds weapons, which are bought
 * once; other types add quantity to their PlayerPrefs key.
 */
using UnityEngine;
using UnityEngine.UI;
public class Store_Inventroy : MonoBehaviour
{




	public Text ref_Armor_Text, ref_Madikit_Text;
	int Parent_Index;
	static Store_Inventroy _instance;
	public Inventory_Types[] ref_Inventory_Types;
	
	[System.Serializable]
	public class Inventory_Types
	{
		public string inventory_name,_PlayerPrefesKey;
		public Inventory_subTypes[] ref_Inventory_Sub_Types;
	}

	[System.Serializable]
	public class Inventory_subTypes
	{
		public string inventory_Sub_name;
		public Button ref_obj;
		public Text  equipped_text, ref_quantityText, ref_priceText;
		public int price;
		public int quantity;
	}

	public ref_IAP_Meta[] ref_IAP_Data;
	[System.Serializable]
	public class ref_IAP_Meta
	{
		public string Product_Name;
		public int Product_Price, Product_Quantity;
	}
	void Start()
	{
		// On the first run one medkit is granted and First_Time is set to 1, so this grant happens
		// only once for the saved data.
		if (PlayerPrefs.GetInt("First_Time", 0) == 0)
		{
			Set_Madikit(1);
			PlayerPrefs.SetInt("First_Time", 1);
		}
		Singleton<Game_Controller>.Instance.ref_Store_Inventory = this;
		UpdateUI();
	}

	void OnEnable()
	{
		UpdateGunStatus();
	}

	// ################# Total Generator Start #################################
	public void Set_Total_Gold(int GoldValue)
	{
		// Negative amounts are raised to 0, so this only adds: Set_Total_Gold(-50) leaves gold as
		// it was.
		if (GoldValue <= 0)
		{
			GoldValue = 0;
		}

		PlayerPrefs.SetInt("Gold", Get_Total_Gold() + GoldValue);

		UpdateUI();
	}

	/// <summary>
	/// Does not check the balance itself; callers in this code test isValidPurchase first.
	/// </summary>
	public void Consume_Total_Gold(int GoldValue)
	{
		if (GoldValue <= 0)
		{
			GoldValue = 0;
		}

		PlayerPrefs.SetInt("Gold", Get_Total_Gold() - GoldValue);

		UpdateUI();
	}

	public int Get_Total_Gold()
	{
		return PlayerPrefs.GetInt("Gold", 0);
	}

	public void Set_Total_Gems(int GemsValue)
	{
		if (GemsValue <= 0)
		{
			GemsValue = 0;
		}

		PlayerPrefs.SetInt("Gems", Get_Total_Gems() + GemsValue);

		UpdateUI();
	}

	public int Get_Total_Gems()
	{
		return PlayerPrefs.GetInt("Gems", 0);
	}

	void UpdateUI()
	{
		ActionHandler.Update_UI();
	}
	// ################# Total Generator End #################################
	



	public void Set_Inventory(string key, int quantity)
	{
		
		PlayerPrefs.SetInt(key, PlayerPrefs.GetInt(key, 0) + quantity);
	
		UpdateUI();
	}

	public bool isValidPurchase(int price)
	{
		// Equal is enough: 100 gold buys an item priced 100, leaving 0.
		if (Get_Total_Gold() >= price)
		{
			return true;
		}
		else
		{
			return false;
		}
	}

	void unlockWeapon(string unlockedWeaponString)
	{
		PlayerPrefs.SetInt(unlockedWeaponString, 1);
	}

	void UpdateGunStatus()
	{
		// Type 1 holds the weapons; an owned weapon gets a non-interactable button and its
		// equipped text, and an unowned one the reverse.
		for(int i=0;i<ref_Inventory_Types[1].ref_Inventory_Sub_Types.Length;i++)
		{
			if (Get_Weapon_Status(i) == 1)
			{
				ref_Inventory_Types[1].ref_Inventory_Sub_Types[i].ref_obj.GetComponent<Button>().interactable = false;
				ref_Inventory_Types[1].ref_Inventory_Sub_Types[i].equipped_text.enabled = true;
			}
			else
			{
				ref_Inventory_Types[1].ref_Inventory_Sub_Types[i].ref_obj.GetComponent<Button>().interactable = true;
				ref_Inventory_Types[1].ref_Inventory_Sub_Types[i].equipped_text.enabled = false;
			}
		}
	}


	public void ItemClicked(int Parent_Index,int Child_Index)
	{
		int currentPrice = ref_Inventory_Types[Parent_Index].ref_Inventory_Sub_Types[Child_Index].price;
		int currentQuantity = ref_Inventory_Types[Parent_Index].ref_Inventory_Sub_Types[Child_Index].quantity;
		string currentinventory_Sub_name = ref_Inventory_Types[Parent_Index].ref_Inventory_Sub_Types[Child_Index].inventory_Sub_name;
		string currentKey = ref_Inventory_Types[Parent_Index]._PlayerPrefesKey;

		// A weapon that is already owned falls through both branches, so no gold is taken and no
		// popup appears.
		if (Parent_Index == 1)
		{
			if (isValidPurchase(currentPrice) && !Is_Weapons_Already_Purchased(Child_Index))
			{

				Debug.Log("purchased successfully");
				Set_WeaponsList(Child_Index);
				Consume_Total_Gold(currentPrice);
				unlockWeapon(currentinventory_Sub_name);
				// Set before popUP_Status, which reads this flag to choose the success dialog or
				// the not-enough-cash dialog.
				Constants.isValidPurchase = true;
				UpdateGunStatus();
				Singleton<Game_Controller>.Instance.ref_Store_ScreenUI.popUP_Status(true);
			}
			else if (!isValidPurchase(currentPrice) && !Is_Weapons_Already_Purchased(Child_Index))
			{
				Constants.isValidPurchase = false;
				Singleton<Game_Controller>.Instance.ref_Store_ScreenUI.popUP_Status(true);
			}
		}

		if (Parent_Index != 1)
		{
			if (isValidPurchase(currentPrice))
			{
				Consume_Total_Gold(currentPrice);
				// Adds the item's quantity under its type's key; an item with quantity 3 and price
				// 50 takes 50 gold and adds 3.
				Set_Inventory(currentKey, currentQuantity);
				Constants.isValidPurchase = true;
				Singleton<Game_Controller>.Instance.ref_Store_ScreenUI.popUP_Status(true);
			}else
			{
				Constants.isValidPurchase = false;
				Singleton<Game_Controller>.Instance.ref_Store_ScreenUI.popUP_Status(true);
			}

		}
	}


	public void Set_Armor(int value)
	{
		if (value <= 0)
		{
			value = 0;
		}

		PlayerPrefs.SetInt("Armor", Get_Armor() + value);

		UpdateUI();
	}

	public int Get_Armor()
	{
		return PlayerPrefs.GetInt("Armor", 0);
	}

	public void Set_Madikit(int value)
	{
		if (value <= 0)
		{
			value = 0;
		}

		PlayerPrefs.SetInt("Madikit", Get_Madikit() + value);

		UpdateUI();
	}

	public int Get_Madikit()
	{
		return PlayerPrefs.GetInt("Madikit", 0);
	}

	public bool Consume_Madikit()
	{ 
		
		// Taking the last kit leaves 0 and returns true; with no kit left the call reports none.
		int remain_Madikit = Get_Madikit() -1;
		if (remain_Madikit >= 0)
		{
			PlayerPrefs.SetInt("Madikit", remain_Madikit);
			return true; //player has madikit
		}
		else
		{
			remain_Madikit = 0;
			PlayerPrefs.SetInt("Madikit", remain_Madikit);
			return false; //no madikit
		}
		
	}

	public void Set_WeaponsList(int c_Index)
	{
		// Index 2 writes Weapon_Sub_Item2 = 1, the same key Get_Weapon_Status reads.
		PlayerPrefs.SetInt("Weapon_Sub_Item" + c_Index , 1);
	}

	public bool Is_Weapons_Already_Purchased(int c_Index)
	{
		bool check;

		if (Get_Weapon_Status(c_Index) == 0)
		{
			check = false;
		}
		else
		{
			check = true;
		}
		return check;
	}

	public int Get_Weapon_Status(int i)
	{
		return PlayerPrefs.GetInt ("Weapon_Sub_Item"+ i, 0);
	}
}
