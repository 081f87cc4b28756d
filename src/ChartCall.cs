/*
 * Call reads the removeAds preference without acting on it, and CallRequest has an empty body.
 */
using UnityEngine;

public class ChartCall : MonoBehaviour {

	void Call(){
        
        if (PlayerPrefs.GetInt("removeAds") == 0)
        {
        }
    }
	void CallRequest(){
    }
}
