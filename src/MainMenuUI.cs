/*
 * Runs the main menu: each named button click goes through a coroutine that plays the click sound,
 * waits 0.1 s, then opens a dialog, switches screen, opens a store page or flips the day/night
 * setting. Day/night is kept in the PlayerPrefs key DayNight, shown by ChangeMode and animated by
 * Update. Start registers the menu with Game_Controller so TopBarUI can forward its Exit click
 * here.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class MainMenuUI : MonoBehaviour
{
	

	public GameObject SettingDialouge;
	public GameObject ExitDialouge;
	public GameObject removeAdsButton;
	public GameObject Daily_Panel;
	/// <summary>
	/// Starts false, so the first OnEnable leaves the top bar alone; every OnDisable sets it, so
	/// the next OnEnable undoes that disable's ChangeButton flip.
	/// </summary>
	bool enable;
	public GameObject Video_Dialouge;
	public GameObject NightMode;
	public GameObject DayMode;
	public Text modeText;

	void OnEnable () 
	{
		if (enable)
		{
			Singleton<Game_Controller>.Instance.ref_TopBarUI.ChangeButton();
			enable = false;
			Debug.Log("OnEnalbe called ");
		}
	}

	void OnDisable () 
	{
		Singleton<Game_Controller>.Instance.ref_TopBarUI.ChangeButton();
		enable = true;
	}



    private void Awake()
    {
        // A stored 1 hides the remove-ads button; a missing key is created as 0 and shows it; any
        // other stored value leaves the button as the scene set it.
        if (PlayerPrefs.HasKey("removeAds"))
        {
			PlayerPrefs.SetInt("removeAds", PlayerPrefs.GetInt("removeAds"));
			if (PlayerPrefs.GetInt("removeAds")==1)
				{
					removeAdsButton.SetActive(false);
				}
        }
		else
		{
			PlayerPrefs.SetInt("removeAds", 0);
			removeAdsButton.SetActive(true);
		}
    }

    void Start () 
    {

		ChangeMode();
		Singleton<Game_Controller>.Instance.ref_MainMenuUI = this;
		Video_Dialouge.SetActive(false);
		SettingDialouge.SetActive(false);
		ExitDialouge.SetActive(false);
		Singleton<Game_Controller>.Instance.ref_soundController.Play_backGroundMusic();
		
	}

	
	void ShowChart()
	{
		Debug.Log("showing chart boost ");

	}
	public void ButtonClicked(string name)
	{
		StartCoroutine(butttonClick(name));
	}

	void showInterstitail()
    {
    }


	IEnumerator butttonClick(string name)
	{
		// When TopBarUI forwards Exit it has already played the click sound, so Exit skips it
		// here.
		if(name != "Exit")
		Singleton<Game_Controller>.Instance.ref_soundController._BtnSound();
		
		yield return new WaitForSeconds(0.1f);

		switch(name)
		{
			
			case "Play":
			{
				showInterstitail();
				ActionHandler.setUIScreen(1);
				if (UIData._Instance.Id != 1)
				{
					UIData._Instance.ShowAd();
				}
				break;
			}
			case "MoreApps":
			{
				Application.OpenURL("https://store.example/apps/dev?id=publisher");
				break;
			}
			case "RateUs":
			{
				Application.OpenURL("https://store.example/apps/dev?id=publisher");
				break;
			}
			case "Setting":
			{
				SettingDialouge.SetActive(true);
				if (UIData._Instance.Id != 1)
				{
					UIData._Instance.ShowAd();
				}
				break;
			}
			case "FreeCoins":
				{
					Video_Dialouge.SetActive(true);
					break;
				}
				case "Exit":
			{
				ExitDialouge.SetActive(true);
				break;
			}
			case"Daily_Reward" :
				{
					Daily_Panel.SetActive(true);
					break;
				}
			case "Game_Featured":
				{
					Application.OpenURL("https://store.example/apps/details?id=com.example.featured");
					break;
				}
			case "ShiftMode":
				{
						// Flips DayNight between 0 and 1, so 0 becomes 1 and ChangeMode then shows
						// the night image.
						if (PlayerPrefs.GetInt("DayNight", 0) == 0)
						{
							PlayerPrefs.SetInt("DayNight", 1);

						}
						else
						{
							PlayerPrefs.SetInt("DayNight", 0);

						}
						ChangeMode();
					if (UIData._Instance.Id != 1)
					{
						UIData._Instance.ShowAd();
					}
					break;
				}
		}

	}

	void ChangeMode()
	{
		// The image being hidden has its fill set to 0, so the next time it is shown Update grows
		// it again from empty.
		if (PlayerPrefs.GetInt("DayNight", 0) == 0)
		{

			NightMode.SetActive(false);
			NightMode.GetComponent<Image>().fillAmount = 0;
			modeText.text = "正常模式";
			DayMode.SetActive(true);
			Debug.Log("daymode");

		}
		else
		{
			DayMode.SetActive(false);
			DayMode.GetComponent<Image>().fillAmount = 0;
			modeText.text = "夜间模式";
			NightMode.SetActive(true);
		}
	}
	void Update()
	{
		// At 0.5 per second, an image shown at fill 0 reaches 1 after about two seconds.
		if (DayMode.activeSelf&&DayMode.GetComponent<Image>().fillAmount < 1)
			DayMode.GetComponent<Image>().fillAmount += (0.5f*Time.deltaTime);
		if (NightMode.activeSelf && NightMode.GetComponent<Image>().fillAmount < 1)
			NightMode.GetComponent<Image>().fillAmount += (0.5f * Time.deltaTime);
	}
	IEnumerator CheckForConnection()
	{
		Ping png = new Ping("8.8.8.8");
		float startTime = Time.time;
		// Waits the full 8 seconds in 0.1 s steps even if the ping answers sooner, then reports
		// only whether it had finished by then.
		while (Time.time < startTime + 8.0f)
		{
			yield return new WaitForSeconds(0.1f);
		}

		if (png.isDone)
			print("Connected!");
		else
			print("Not Connected!");
	}
}
