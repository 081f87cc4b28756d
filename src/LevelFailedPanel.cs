using UnityEngine;

public class LevelFailedPanel : MonoBehaviour {

	void onEnable(){
    }

	// Use this for initialization
	void Start () {
        // Stops the game as soon as this panel first starts.
        Time.timeScale = 0f;

	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
