/*
 * Gameplay canvas logic. On load it stops the background music if a sound controller is
 * registered, and at Start it registers itself with Game_Controller. UI buttons go through
 * ButtonClicked, which plays the click sound, then handles pause, resume, home and restart after a
 * short real-time delay. Completing the game schedules the victory voice-over and then
 * GameComplete.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;


public class GamePlayCanvasPanel : MonoBehaviour
{

    public GameObject ref_LoadingScreen;
    public GameObject[] ref_gameStatusPanel;
    // Use this for initialization
    void Awake()
    {

        if (Singleton<Game_Controller>.Instance.ref_soundController != null)
        {
            Singleton<Game_Controller>.Instance.ref_soundController.ref_AudioSourceBG.Stop();

        }

    }
    void Start()
    {
        Singleton<Game_Controller>.Instance.ref_GamePlayCanvas = this;
    }

    void Update()
    {
    }

    public void StartGame()
    {
    }

    void GameCompleteVoiceOver()
    {
        Singleton<Game_Controller>.Instance.ref_soundController.playGameComplete();
    }

    public void GameCompleted()
    {
        // Invoke delays use scaled time, so if Time.timeScale is 0 when this runs, neither call
        // fires until time resumes. The voice at 2 s comes before GameComplete at 7 s.
        Invoke("GameCompleteVoiceOver", 2);
        Invoke("GameComplete", 7f);
    }

    public void GameFailed()
    {
        Invoke("GameFail", 0.24f);
    }

    void GameComplete()
    {

    }

    void GameFail()
    {
    }

    public void ResetTime()
    {
        Time.timeScale = 1;
    }

    public void ButtonClicked(string name)
    {
        StartCoroutine(butttonClick(name));
    }


    /// <summary>
    /// Button sound first, then a 0.1 s wait in real time, so buttons pressed while paused act too.
    /// </summary>
    IEnumerator butttonClick(string btn_name)
    {
        if(Singleton<Game_Controller> .Instance.ref_soundController != null){
        Singleton<Game_Controller> .Instance.ref_soundController._BtnSound();
        }
        yield return new WaitForSecondsRealtime(0.1f);

        switch (btn_name)
        {
            case "Pause":
                // Stops scaled time; the panel at index 0 of ref_gameStatusPanel is the pause
                // panel, shown by Pause and hidden by Resume.
                Time.timeScale = 0f;
                ref_gameStatusPanel[0].SetActive(true);
                break;
            case "Resume":
                Time.timeScale = 1f;
                ref_gameStatusPanel[0].SetActive(false);
                break;
            case "Home":
                Time.timeScale = 1f;
                // Home only resets the time scale and shows the loading screen; no scene is loaded
                // here.
                ref_LoadingScreen.SetActive(true);
                break;
            case "Restart":
                // Reloads the current scene, running again.
                Time.timeScale = 1f;
                SceneManager.LoadScene(Application.loadedLevelName);
                break;
            case "Next":
                break;
        }
    }
}
