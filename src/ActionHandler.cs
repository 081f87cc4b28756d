/*
 * Keeps a single ActionHandler alive across scene loads, destroying any later copies, and passes
 * screen-change and UI-refresh requests to whatever handlers subscribed to its two static events;
 * with no subscriber, either call does nothing.
 */
using UnityEngine;

public class ActionHandler: MonoBehaviour {

	private static ActionHandler instance;

	public static event System.Action<int> ref_UIScreens;
	public static event System.Action ref_UpdateUI;
	void Awake () {
		if (!instance) {
			instance = this;
			DontDestroyOnLoad (instance.gameObject);
		} else
			Destroy (gameObject);
	}


	public static void setUIScreen(int screenIndex)
	{
		if(ref_UIScreens!=null)
			ref_UIScreens(screenIndex);
	}

	public static void Update_UI(){
		if(ref_UpdateUI!=null)
			ref_UpdateUI();
	}
}
