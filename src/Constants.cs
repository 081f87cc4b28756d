/*
 * Holds one persistent instance, registered with Game_Controller, that saves player settings in
 * PlayerPrefs: rotation sensitivity, which defaults to 0.5, plus sound and music flags. Both flags
 * are stored inverted, with 0 meaning on, so a fresh install starts with sound and music enabled.
 */
using UnityEngine;

public class Constants : MonoBehaviour {
    
    public static bool isDialougeScreen;
    public static bool isValidPurchase;

	private static Constants _instance;

	void Awake()
	{
		if (!_instance)
		{
			_instance = this;
			Singleton<Game_Controller> .Instance.ref_Constants = _instance;
			DontDestroyOnLoad (_instance.gameObject);
		}
		else
			Destroy (gameObject);

	}
	// Use this for initialization
	void Start () {
	}


    #region  // Setting Meta Values

    public void _Set_Sensitivity_Bar(float value)
    {
        PlayerPrefs.SetFloat("Rotation_Sensitivity", value);
    }

    public float _Get_Sensitivity_Bar()
    {
        return PlayerPrefs.GetFloat("Rotation_Sensitivity", 0.5f);
    }


    public void _Set_Sound_Status(int soundValue)
	{
		// Values above 1 are capped at 1, so the stored flag is 0 or 1 unless a negative value is
		// passed. The button sound plays after the value is saved.
		if (soundValue > 1) {
			soundValue = 1;
		}

		PlayerPrefs.SetInt ("SoundValue", soundValue);
		Singleton<Game_Controller> .Instance.ref_soundController._BtnSound ();
	}
	public bool _Get_Sound_Status()
	{

		return PlayerPrefs.GetInt("SoundValue", 0) == 0;
	}
	// Music
	public void _Set_Music_Status(int musicValue)
	{
		if (musicValue > 1) {
			musicValue = 1;
		}

		PlayerPrefs.SetInt ("MusicValue", musicValue);


		// Applies the change at once: 0 starts the background music again, and any other value
		// stops the background source.
		if (musicValue == 0) {
			Singleton<Game_Controller> .Instance.ref_soundController.Play_backGroundMusic ();
		} else {
			Singleton<Game_Controller> .Instance.ref_soundController.ref_AudioSourceBG.Stop ();
		}

	}

	public bool _Get_Music_Status()
	{
		
		return PlayerPrefs.GetInt("MusicValue", 0) == 0;
	}

    #endregion

}
