/*
 * Shows the mission list with lock images and handles mission clicks. The saved count
 * UnlockedMissions (default 1) decides which missions are open. Clicking an open mission stores it
 * as selected_Mission and shows screen 2. Clicking a locked one shows a popup with the outcome,
 * and unlocks go through Game_Controller's store inventory and unlockMissionNO.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Mission_SelectionUI : MonoBehaviour
{

	int availableMissions;
	public GameObject ref_popUP;
	public Text ref_heading, ref_msg;
	public Missions_Meta[] ref_total_missions;

	[System.Serializable]
	public class Missions_Meta
	{
		public GameObject ref_mission, ref_lockImg;
		public bool is_Available;
		public int price;
	}
	void OnEnable()
	{
		ref_popUP.SetActive(false);
	}

	void Awake()
	{
		// Clamped to the array, so a stored 7 with 5 missions gives 5.
		availableMissions = PlayerPrefs.GetInt("UnlockedMissions", 1);

		if (availableMissions > ref_total_missions.Length)
		{
			availableMissions = ref_total_missions.Length;
		}
	}

	void unlockedMisssions()
	{
		for(int i=0; i < ref_total_missions.Length; i ++)
		{
			// With availableMissions = 2, entries 0 and 1 are open and every later entry shows its
			// lock.
			if (i < availableMissions)
			{
				
				ref_total_missions[i].is_Available = true;
				ref_total_missions[i].ref_lockImg.transform.gameObject.SetActive(false);
			}
			else
			{
				ref_total_missions[i].is_Available = false;
				ref_total_missions[i].ref_lockImg.transform.gameObject.SetActive(true);
			}
		}
	}

	// Use this for initialization
	void Start()
	{
		// Awake has already read and clamped availableMissions, so the refresh below uses the
		// saved count.
		Singleton<Game_Controller>.Instance.ref_Mission_SelectionUI = this;
		Singleton<Game_Controller>.Instance.totalMissions = ref_total_missions.Length;
		unlockedMisssions();
	}

	public void ButtonClicked (int missionNO)
	{
		StartCoroutine (butttonClick (missionNO));
	}

	IEnumerator butttonClick(int mission_NO)
	{

		Singleton<Game_Controller>.Instance.ref_soundController._BtnSound();
		// Mission numbers from buttons are 1-based: mission 3 uses entry 2, and its previous
		// mission is checked at entry 1.
		int mission_index  = mission_NO -1;
		yield return new WaitForSeconds(0.1f);

		if (ref_total_missions[mission_index].is_Available)
		{
			// Kept 1-based; loadingScene later subtracts 1 to pick the scene.
			Singleton<Game_Controller>.Instance.selected_Mission = mission_NO;
			Singleton<Game_Controller>.Instance.ref_UIScreens.setScreen(2);
		}
		else if (!ref_total_missions[mission_index].is_Available)
		{
			// The unlock is kept in memory here and saved through unlockMissionNO; gold is only
			// taken when the balance covers the price. The save keeps only how many missions are
			// open, so they are bought in order.
			if (!ref_total_missions[mission_index - 1].is_Available)
			{
				ref_heading.text = "Mission Locked";
				ref_msg.text = "Unlock the previous Mission first.";
				ref_popUP.SetActive (true);
			}
			else if (Singleton<Game_Controller>.Instance.ref_Store_Inventory.isValidPurchase(ref_total_missions[mission_index].price))
			{
				ref_total_missions[mission_index].is_Available = true;
				ref_total_missions[mission_index].ref_lockImg.transform.gameObject.SetActive(false);
				Singleton<Game_Controller>.Instance.ref_Store_Inventory.Consume_Total_Gold(ref_total_missions[mission_index].price);
				Singleton<Game_Controller>.Instance.unlockMissionNO(mission_NO);
				ref_heading.text = "Congratulation";
				ref_msg.text = "You have successfully unlocked the next Mission.";
				ref_popUP.SetActive (true);
			}
			else 
			{
				ref_heading.text = "Not enough Coins";
				ref_msg.text = "Go to sotre and purchase some Coins.";
				ref_popUP.SetActive (true);
			}
		}
	}
		
	public void Disable_POPUP()
	{
		Singleton<Game_Controller>.Instance.ref_soundController._BtnSound();
		ref_popUP.SetActive(false);
	}
}
