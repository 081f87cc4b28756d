using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// Dialog that holds the heading and description texts for the video prompt.
/// </summary>
public class Video_Screen : MonoBehaviour {
	public Text heading_Dialouge, description_Dialouge;
	// Use this for initialization
	void Start () {
		
	}
}
