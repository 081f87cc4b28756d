/*
 * Drives the car-selection screen: Next and Back step through the configured cars, showing only
 * the current one with its control sprite. Ownership is kept in PlayerPrefs keys "car" plus the
 * index, where 1 means owned. Browsing to an owned car makes it the selected car, while an unowned
 * car shows the buy button and its price instead, and buying first checks the store's gold. The
 * static selected_Car is copied into Game_Controller every frame, and the color buttons swap the
 * shown car's body texture and report the chosen index there too.
 */
using UnityEngine;
using UnityEngine.UI;

public class Car_Selection_Handler : MonoBehaviour {

	static Car_Selection_Handler _instance;

	[HideInInspector]
	public static int selected_Car;

	[HideInInspector]
	public int ref_active_Car_no;

	[HideInInspector]
	public int selected_Color;

	public Sprite[] car_Controls_sprites;
	public Renderer[] car_bodies;

	public Image car_controls_Image;
	public GameObject buy_Button;
	public Total_Cars ref_Total_Cars;
	public Text car_Price_text;
	public Store_Inventroy ref_store;

	[System.Serializable]
	public class Total_Cars{
		
		public car_Types[] Player_Cars;
	}

	[System.Serializable]
	public class car_Types{
		public string car_name;
		public GameObject Car_Parent;
		public int car_Price;
		public Texture2D[] car_textures;

	}
    private void Awake()
    {
        if (!_instance)
        {
            _instance = this;
            // Only the first instance registers with Game_Controller; a later duplicate stays
            // alive but is not registered.
            Singleton<Game_Controller>.Instance.ref_Car_Selection_Handler = _instance;
        }
    }
    void Start(){
		// Car 0 is marked owned on every start, so there is always an owned car to fall back on;
		// no car object is switched on or off here.
		selected_Color = 0;

		buy_Button.SetActive(false);
		car_Price_text.text = string.Empty;

		selected_Car = 0;
		Set_Car (selected_Car);
	}

	void Update(){

		Singleton<Game_Controller>.Instance.player_selected_Car = selected_Car;
	}

	public void Click_Button(string name){
		Singleton<Game_Controller> .Instance.ref_soundController._BtnSound();
		switch (name) {
		case "Next":
			// The index stops at the last car, so repeated Next presses keep showing it;
			// car_Controls_sprites needs an entry for every car index.
			ref_active_Car_no++;
			if(ref_active_Car_no>ref_Total_Cars.Player_Cars.Length-1){
				ref_active_Car_no = ref_Total_Cars.Player_Cars.Length-1;
				Singleton<Game_Controller>.Instance.player_selected_Car = selected_Car;
			}

			car_controls_Image.sprite = car_Controls_sprites [ref_active_Car_no];
			Active_Car (ref_active_Car_no);
			break;
		case "Back":
			ref_active_Car_no--;
			if(ref_active_Car_no<0){
				ref_active_Car_no = 0;
				Singleton<Game_Controller>.Instance.player_selected_Car = selected_Car;
			}

			car_controls_Image.sprite = car_Controls_sprites [ref_active_Car_no];
			Active_Car (ref_active_Car_no);
			break;

		case "Buy":
			buy_Car ();
			break;
		}
	}

	void Active_Car(int car_no){
		Debug.Log ("car no active is " + car_no);
		for (int x = 0; x < ref_Total_Cars.Player_Cars.Length; x++) {
			if (x == car_no) {
				ref_Total_Cars.Player_Cars [x].Car_Parent.SetActive (true);
				// The ownership check runs only for the car being shown, and it may change
				// selected_Car.
				is_Car_Purchase (x);
			} else {
				ref_Total_Cars.Player_Cars [x].Car_Parent.SetActive (false);
			}
		}
	}

	void is_Car_Purchase(int car_no){
		// An unowned car shows its price and leaves selected_Car alone. For example, browsing from
		// owned car 1 to unowned car 2 still leaves car 1 selected.
		if (Get_Car (car_no) == 0) {
			buy_Button.SetActive (true);
			car_Price_text.text = "" + ref_Total_Cars.Player_Cars [car_no].car_Price;
		} else {
			buy_Button.SetActive (false);
			car_Price_text.text = string.Empty;
			selected_Car = car_no;

		}
	}

	void buy_Car(){
		int total_price = ref_Total_Cars.Player_Cars [ref_active_Car_no].car_Price;

		// The car is marked owned before is_Car_Purchase runs, so that call hides the buy button
		// and clears the price. With too little gold, nothing changes.
		if(ref_store.Get_Total_Gold() >= total_price  ){
			
			selected_Car = ref_active_Car_no;
			Set_Car (selected_Car);
			is_Car_Purchase (selected_Car);
			ref_store.Consume_Total_Gold (total_price);

		}

	}

	public void Set_Car(int carvalue){
		PlayerPrefs.SetInt ("car" + carvalue, 1);
	}

	public int Get_Car(int carvalue){
		return PlayerPrefs.GetInt ("car" + carvalue,0);
	}

	public void Color_Click(string colorName){
		int car_no = 0;

		if (ref_active_Car_no == 0 || ref_active_Car_no == 1) {
			car_no = 1;
			Debug.Log ("car no is one or two  " + ref_active_Car_no);
		} else {
			car_no = 2;
			Debug.Log ("car no is  " + ref_active_Car_no);
		}
		// Each color name maps to a fixed texture index (Blue 0, Silver 1, Red 2, Green 3, Gold
		// 4), and selected_Color keeps that same index. car_bodies and each car's car_textures
		// must line up with the car indices, and each car needs at least five textures. An unknown
		// name leaves the texture alone but still reports the current color.
		switch (colorName) {

		case "Silver":
			car_bodies[ref_active_Car_no].GetComponent<MeshRenderer>().materials[0].mainTexture = ref_Total_Cars.Player_Cars[ ref_active_Car_no].car_textures[1];
			selected_Color = 1;
			break;

		case "Green":
			car_bodies[ref_active_Car_no].GetComponent<MeshRenderer>().materials[0].mainTexture = ref_Total_Cars.Player_Cars[ ref_active_Car_no].car_textures[3];
			selected_Color = 3;
			break;

		case "Red":
			car_bodies[ref_active_Car_no].GetComponent<MeshRenderer>().materials[0].mainTexture = ref_Total_Cars.Player_Cars[ ref_active_Car_no].car_textures[2];
			selected_Color = 2;
			break;

		case "Blue":
			car_bodies[ref_active_Car_no].GetComponent<MeshRenderer>().materials[0].mainTexture = ref_Total_Cars.Player_Cars[ ref_active_Car_no].car_textures[0];
			selected_Color = 0;
			break;

		case "Gold":
			car_bodies[ref_active_Car_no].GetComponent<MeshRenderer>().materials[0].mainTexture = ref_Total_Cars.Player_Cars[ ref_active_Car_no].car_textures[4];
			selected_Color = 4;
			break;
		}
        Singleton<Game_Controller>.Instance.player_selected_Car_Color = selected_Color;

	}
}
