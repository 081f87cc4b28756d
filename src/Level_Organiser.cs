using UnityEngine;

/// <summary>
/// Turns on the Level_Meta for the selected level.
/// </summary>
public class Level_Organiser : MonoBehaviour {

	public Level_Meta[] ref_level_Metas;

	void Awake(){
		int current_level = Singleton<Game_Controller> .Instance.selected_Level;

		Debug.Log ("current level is " + current_level);
        // selected_Level starts at 1, so level 1 is element 0; a level of 0 or beyond the array
        // throws.
        ref_level_Metas[current_level - 1].gameObject.SetActive(true);

	}

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
