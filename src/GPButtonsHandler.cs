/*
 * Cycles the in-game drive control between steering, tilt and a mode with both off, publishing the
 * choice through two static flags. The restart button reloads the scene at build index 0.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityStandardAssets.Vehicles.Car;


public class GPButtonsHandler : MonoBehaviour {

	private int DriveMode=2;
    public static bool isSteering;
    public static bool istilt;
    // Use this for initialization
    void Start () {
		ChangeDriveMode ();
	}

    public void ChangeDriveMode()
    {
        // DriveMode names the next mode to apply. It starts at 2, so Start selects steering and
        // leaves DriveMode at 3. Later presses then give tilt (next 1), both flags off (next 2),
        // and steering again.
        switch (DriveMode)
        {
            case 1:
                isSteering = false;
                istilt = false;
                DriveMode = 2;
                break;
            case 2:
                isSteering = true;
                istilt = false;
                DriveMode = 3;
                break;
            case 3:
                isSteering = false;
                istilt = true;
                DriveMode = 1;
                break;
        }
    }

    public void RestartButton()
    {

        SceneManager.LoadScene(0);

    }

    // Update is called once per frame
    void Update () {
	
	}
}
