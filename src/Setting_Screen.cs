/*
 * Runs the settings dialog. The sensitivity slider is loaded from Game_Controller's Constants each
 * time the dialog is enabled and written back by Set_Sensitivity. The Sound and Music buttons
 * change their status in Constants and then redraw their sprites. Clicks play the button sound and
 * act 0.1 s later, and OK hides the whole dialog object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class Setting_Screen : MonoBehaviour {

	public GameObject Sound_btn, Music_btn;
	public Sprite OnSprite, OffSprite;
	public Slider sensitivity_Slider;

	bool enable;
    // Use this for initialization

	void OnEnable()
	{
		// Read on every enable rather than once, so the slider shows the stored value each time
		// the dialog opens.
		sensitivity_Slider.value = Singleton<Game_Controller>.Instance.ref_Constants._Get_Sensitivity_Bar();
	}
	void Start () {
		
		ChangeSprite();
	}

	public void Set_Sensitivity()
	{
		float value = sensitivity_Slider.value;
		Singleton<Game_Controller>.Instance.ref_Constants._Set_Sensitivity_Bar(value);
	}

    public void ButtonClicked(string name)
    {
		Debug.Log("name is " + name);
        StartCoroutine(butttonClick(name));
    }

    IEnumerator butttonClick(string name)
    {
		Singleton<Game_Controller>.Instance.ref_soundController._BtnSound();
		yield return new WaitForSeconds(0.1f);

        switch(name)
        {
            case "OK":
                {
					this.gameObject.SetActive(false);
                    break;
                }
			case "Sound":
				{
						if(Singleton<Game_Controller>.Instance.ref_Constants._Get_Sound_Status())
						{
							Singleton<Game_Controller>.Instance.ref_Constants._Set_Sound_Status(1);
						}
						else
						{
							Singleton<Game_Controller>.Instance.ref_Constants._Set_Sound_Status(0);
						}
						// Redraws from the status read back from Constants, so the sprites match
						// whatever was stored.
						ChangeSprite();
					break;
				}
			case "Music":
				{
					if (Singleton<Game_Controller>.Instance.ref_Constants._Get_Music_Status())
					{
						Singleton<Game_Controller>.Instance.ref_Constants._Set_Music_Status(1);
					}
					else
					{
						Singleton<Game_Controller>.Instance.ref_Constants._Set_Music_Status(0);
					}
					ChangeSprite();
					break;
				}
        }
    }


	void ChangeSprite()
	{
		// OnSprite stands for a true status and OffSprite for false, for each button
		// independently.
		if (Singleton<Game_Controller>.Instance.ref_Constants._Get_Music_Status()) /*Changes the sprite when music is activated or deactivated*/
		{
			Music_btn.GetComponent<Image>().sprite = OnSprite;
		}
		else
		{
			Music_btn.GetComponent<Image>().sprite = OffSprite;
		}


		if (Singleton<Game_Controller>.Instance.ref_Constants._Get_Sound_Status()) /*Changes the sprite when sound is activated or deactivated*/
		{
			Sound_btn.GetComponent<Image>().sprite = OnSprite;
		}
		else
		{
			Sound_btn.GetComponent<Image>().sprite = OffSprite;
		}
	}
}
