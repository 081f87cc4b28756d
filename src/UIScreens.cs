/*
 * Shows one screen from ref_screens at a time and keeps a history of the screens left behind for
 * BackPressed. setScreen is also subscribed to ActionHandler.ref_UIScreens while the object is
 * enabled.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIScreens : MonoBehaviour
{
    int prev_Screen, current_Screen;
    List<int> screenList;
    public GameObject[] ref_screens;

    void OnEnable()
    {
        ActionHandler.ref_UIScreens += setScreen;
    }

    void OnDisable()
    {
        ActionHandler.ref_UIScreens -= setScreen;
    }

	// Use this for initialization
	void Start () 
    {
        screenList  = new List<int>();
        Singleton<Game_Controller>.Instance.ref_UIScreens = this;
    }

    public void setScreen(int screenIndex)
    {
        prev_Screen = current_Screen;
        current_Screen = screenIndex;
        ref_screens[prev_Screen].SetActive(false);
        ref_screens[current_Screen].SetActive(true);
        // No duplicates and no self-entry: going 0 to 1 to 3 leaves [0, 1].
        if (!screenList.Contains(prev_Screen) && prev_Screen != screenIndex)
        {
            screenList.Add(prev_Screen);
        }
    }


    public void BackPressed()
    {
		// With an empty history there is no screen to go back to, and the current one stays.
		if (screenList.Count == 0)
		{
			return;
		}
		int endInx = screenList.Count - 1;
		if (endInx <= 0)
		{
			endInx = 0;
		}
		prev_Screen = current_Screen;
		ref_screens[current_Screen].SetActive(false);
		// From screen 3 with [0, 1], Back shows 1 and leaves [0]; the screen left is not added
		// back.
		current_Screen = screenList[endInx];
		ref_screens[current_Screen].SetActive(true);
		screenList.Remove(current_Screen);

		
	}
}
