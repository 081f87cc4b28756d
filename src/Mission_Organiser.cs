using UnityEngine;

/// <summary>
/// Holds the level sets; only element 0 is read elsewhere.
/// </summary>
public class Mission_Organiser : MonoBehaviour {

	public Level_Organiser[] ref_Organiser; 
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
