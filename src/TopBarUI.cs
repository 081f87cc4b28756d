/*
 * Shows gold and gems from PlayerPrefs and redraws them whenever ActionHandler.ref_UpdateUI fires
 * while the bar is enabled. Its buttons play the click sound and act 0.1 s later. Back and screen
 * changes go through Game_Controller's UIScreens, and Exit is forwarded to the main menu.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TopBarUI : MonoBehaviour
{
	public GameObject BackButton;
	public GameObject ExitButton;
    public Text  Gold_text, Gems_Text;


    void OnEnable()
    {
        ActionHandler.ref_UpdateUI += UpdateTopbar;
    }

    void OnDisable()
    {
        // Unsubscribing on disable keeps the handler from calling a disabled bar and keeps each
        // enable to a single subscription.
        ActionHandler.ref_UpdateUI -= UpdateTopbar;
    }


    public void UpdateTopbar()
    {
        Gold_text.text = PlayerPrefs.GetInt("Gold", 0).ToString();
        Gems_Text.text = PlayerPrefs.GetInt("Gems", 0).ToString();
    }

	// Use this for initialization
	void Start () 
    {
        Singleton<Game_Controller>.Instance.ref_TopBarUI = this;
        UpdateTopbar();
	}
	


    public void ButtonClicked(string name)
    {
		// Set by Store_ScreenUI while its purchase popup is open.
		if (Constants.isDialougeScreen)
		{
			return;
		}
        StartCoroutine(butttonClick(name));
    }

    IEnumerator butttonClick(string name)
    {
		Singleton<Game_Controller>.Instance.ref_soundController._BtnSound();
        
		yield return new WaitForSeconds(0.1f);

        switch(name)
        {
            case "Back":
                {
					Singleton<Game_Controller>.Instance.ref_UIScreens.BackPressed();
					if (UIData._Instance.Id != 1)
					{
						UIData._Instance.ShowAd();
					}
					break;
                }
			case "Store":
				{
					// Screen 3 is opened for Store and screen 4 for IAP, the same index the store
					// popup's Store button opens.
					Singleton<Game_Controller>.Instance.ref_UIScreens.setScreen(3);
					if (UIData._Instance.Id != 1)
					{
						UIData._Instance.ShowAd();
					}
					break;
				}
			case "IAP":
				{
					Singleton<Game_Controller>.Instance.ref_UIScreens.setScreen(4);
					if (UIData._Instance.Id != 1)
					{
						UIData._Instance.ShowAd();
					}
					break;
				}
			case "Exit":
				{
					Singleton<Game_Controller>.Instance.ref_MainMenuUI.ButtonClicked(name);
					break;
				}
			case "MoreApps":
				{
					Application.OpenURL("https://store.example/apps/dev?id=publisher");
					break;
				}
			case "Achivements":
				{
					break;
				}
			case "LeaderBoard":
				{
					break;
				}
        }

    }

	public void ChangeButton()
	{
		// After any call, exactly one of the two buttons is active.
		if (!ExitButton.activeSelf)
		{
			ExitButton.SetActive(true);
			BackButton.SetActive(false);
		}
		else
		{
			ExitButton.SetActive(false);
			BackButton.SetActive(true);
		}
	}
}
