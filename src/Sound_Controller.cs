/*
 * Plays menu music and one-shot button and completion sounds, each only while Constants reports
 * music or sound as on. The first instance registers with Game_Controller and survives scene
 * loads.
 */
using UnityEngine;

/// <summary>
/// Music and button sounds; one instance kept across scenes, registered with Game_Controller.
/// </summary>
public class Sound_Controller : MonoBehaviour {

	public AudioSource ref_AudioSourceBG, ref_AudioSourceSFX;
	public AudioClip menu_Music, btn_Click, game_Complete;

	private static Sound_Controller _instance;

	void Awake()
	{
		// A later copy finds _instance set and destroys its whole object, audio sources included,
		// so the first instance stays registered.
		if (!_instance)
		{
			_instance = this;
			Singleton<Game_Controller> .Instance.ref_soundController = _instance;
			DontDestroyOnLoad (_instance.gameObject);
		}
		else
			Destroy (gameObject);
	}

	public void Play_backGroundMusic()
	{
		if (Singleton<Game_Controller>.Instance.ref_Constants._Get_Music_Status()) {
			ref_AudioSourceBG.clip = menu_Music;
			ref_AudioSourceBG.Play ();
		}
	}

	public void _BtnSound()
	{
		if (Singleton<Game_Controller>.Instance.ref_Constants._Get_Sound_Status()) {
			ref_AudioSourceSFX.PlayOneShot (btn_Click);
		}
	}

	public void playGameComplete()
	{
		if (Singleton<Game_Controller>.Instance.ref_Constants._Get_Sound_Status()) {
			ref_AudioSourceSFX.PlayOneShot (game_Complete);
		}
	}
}
