/*
 * At start, reads the chosen car and color from Game_Controller, puts cars 0 and 1 in group 1 and
 * every other car in group 2, and logs both values.
 */
using UnityEngine;

public class Color_Manager : MonoBehaviour {


	public Renderer ref_Body;

	int carnois,coloris;

	public Texture2D[] car_textures;

	// Use this for initialization
	void Start () {
		carnois = 0;
		coloris = Singleton<Game_Controller>.Instance.player_selected_Car_Color;

		if (Singleton<Game_Controller>.Instance.player_selected_Car == 0 || Singleton<Game_Controller>.Instance.player_selected_Car == 1) {
			carnois = 1;
			Debug.Log ("here is my first two car are activated");
		} else {
			carnois = 2;
		}
		Debug.Log ("car color no is " + carnois + "car color is " + coloris);


	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
