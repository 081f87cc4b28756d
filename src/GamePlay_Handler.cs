using UnityEngine;
using UnityStandardAssets.Vehicles.Car;

/// <summary>
/// Has no behaviour; empty Unity callbacks only.
/// </summary>
public class GamePlay_Handler : Singleton<GamePlay_Handler> {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
