using UnityEngine;

/// <summary>
/// Has no behaviour; empty Unity callbacks only.
/// </summary>
public class Choose_Color_Handler : MonoBehaviour {
	 
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
