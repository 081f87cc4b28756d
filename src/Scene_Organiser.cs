/*
 * Runs one gameplay level. It picks the data for the selected level from the first level
 * organiser, shows only the selected car at a random start point, and spawns each configured
 * passenger at a random start with a random destination. Each payout through add_Cash counts the
 * passengers down, and when none remain the level is completed and the next level is unlocked.
 * Update turns the failed or completed flags into a shown panel with time stopped, at most once
 * per scene load, while Game_Dialouge handles the dialog buttons.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Scene_Organiser : MonoBehaviour {

	public Mission_Organiser ref_mission_organiser;
	Level_Meta ref_selected_level_Meta;
	public GameObject[] ref_selected_player,ref_passengers_types;
	/// <summary>
	/// total_Passengers counts passengers still to be paid, and it is what ends the level.
	/// </summary>
	int passenger_index, passenger_Drope_index,total_Passengers;

	public Text ref_Cash_text,ref_Anim_Cash;
	/// <summary>
	/// cash holds the reward of the passenger being spawned, and add_cash is the running total
	/// shown on screen.
	/// </summary>
	int cash, add_cash;
	float Passenger_value;

	int selected_Car;

	[HideInInspector]
	public bool is_game_Paused,is_game_completed,is_game_failed;

	/// <summary>
	/// This is an instance field, so the check in Start always passes and each Scene_Organiser
	/// registers itself.
	/// </summary>
	private Scene_Organiser _instance;

	public GameObject Game_Paused,Game_Completed,Game_Failed;

	/// <summary>
	/// Set once either end panel has been shown, so Update acts only on the first result; only
	/// Awake clears it.
	/// </summary>
	private bool is_AD;

	void Awake(){
		is_AD = false;
		// Read in Awake so that Start and Basic_Settings place and show the car chosen in the
		// menu.
		selected_Car = Singleton<Game_Controller>.Instance.player_selected_Car;
	}

	// Use this for initialization
	void Start () {

		if (!_instance)
        {
            _instance = this;
            Singleton<Game_Controller>.Instance.ref_Scene_Organiser = _instance;
        }

		// Basic_Settings must run first, because it sets the level data and total_Passengers that
		// the spawner and set_Destination_False use.
		Basic_Settings ();

		// The coroutine receives the passenger count by value, so payouts that lower
		// total_Passengers don't shorten the spawn loop.
		StartCoroutine (spawn_Passenger_Meta (total_Passengers));
		set_Destination_False (); 

		// Hides the cash popup at start; if the level has no passengers, this also schedules
		// completion.
		Call_Cash_Anim ();

		for (int x = 0; x < ref_selected_player.Length; x++) {
			if (x == selected_Car) {
				ref_selected_player [x].SetActive (true);
				Debug.Log ("value of my activated car is definately " + x);
			} else {
				ref_selected_player [x].SetActive (false);
			}
		}

	}
	// Update is called once per frame
	void Update () {

		if(is_game_failed && !is_AD){
			Game_Failed.SetActive (true);
			// A time scale of 0 also halts Level_Meta's countdown, since that countdown uses
			// Time.deltaTime.
			Time.timeScale = 0f;
			is_AD = true;
		}

		if(is_game_completed && !is_AD){

			Game_Completed.SetActive (true);
			Time.timeScale = 0f;
			is_AD = true;
		}
	}

	/// this the basic settings 
	/// 
	/// Assigning total no of passenger comming and the initial values !!
	/// 
	/// some random starting points !!


	void Basic_Settings(){

		// Only the first level organiser is used; for example, selected_Level 3 reads level-meta
		// index 2.
		ref_selected_level_Meta = ref_mission_organiser.ref_Organiser [0].ref_level_Metas [Singleton<Game_Controller>.Instance.selected_Level-1];
		
		total_Passengers = ref_selected_level_Meta.ref_level_Info.ref_Total_Passengers.Length;


		// Random.Range with ints excludes its upper bound, so every start point can be chosen; an
		// empty list makes the index on the next statement fail.
		int player_SP = Random.Range (0, ref_mission_organiser.ref_Organiser [0].ref_level_Metas [Singleton<Game_Controller>.Instance.
		                                                                                          selected_Level - 1].ref_level_Info.ref_player_Starting_POS.Length);
		ref_selected_player[selected_Car].transform.position = ref_mission_organiser.ref_Organiser [0].ref_level_Metas [Singleton<Game_Controller>.Instance.
		                                                                                                                 selected_Level - 1].ref_level_Info.ref_player_Starting_POS [player_SP].transform.position;
	}

	/// <summary>
	/// Gets the passenger index.
	/// </summary>
	/// <returns>The passenger index.</returns>

	int Get_Passenger_Index(){
		// The index advances before it is returned, so with 3 passenger types the spawns use types
		// 1, 2, 0, 1 and so on; with 1 type, it is always 0.
		passenger_index++;

		if (passenger_index >= ref_passengers_types.Length) {
			passenger_index = 0;
		}
		return passenger_index;
	}
	/// <summary>
	/// Gets the passenger S.
	/// </summary>
	/// <returns>The passenger S.</returns>
	Transform Get_Passenger_StartingPT(int object_INDEX){

		// Shows one random start marker together with its first child, hides the others, and
		// returns that marker so the passenger spawns on it.
		int s_length = ref_selected_level_Meta.ref_level_Info.ref_Total_Passengers [object_INDEX].ref_passenger_Starting_POS.Length;
		int s_Value = Random.Range (0, s_length);

		for (int x = 0; x < s_length; x++) {
			if (x == s_Value) {
				Debug.Log ("active");
				ref_selected_level_Meta.ref_level_Info.ref_Total_Passengers [object_INDEX].ref_passenger_Starting_POS [x].transform.gameObject.SetActive (true);
				ref_selected_level_Meta.ref_level_Info.ref_Total_Passengers [object_INDEX].ref_passenger_Starting_POS [x].transform.
				GetChild(0).transform.gameObject.SetActive (true);
			
			} else {
				Debug.Log ("De active");
				ref_selected_level_Meta.ref_level_Info.ref_Total_Passengers [object_INDEX].ref_passenger_Starting_POS [x].transform.
				gameObject.SetActive (false);
			}
		}

		return ref_selected_level_Meta.ref_level_Info.ref_Total_Passengers [object_INDEX].ref_passenger_Starting_POS [s_Value].transform;
	}

	/// <summary>
	/// Gets the passenger DES.
	/// </summary>
	/// <returns>The passenger DES.</returns>
	Transform Get_Passenger_DEST_PT(int object_INDEX){

		int s_length = ref_selected_level_Meta.ref_level_Info.ref_Total_Passengers [object_INDEX].ref_passenger_Dest_POS.Length;
		int s_Value = Random.Range (0, s_length);

		// Besides choosing a destination, this stores the passenger's bonus and cash in fields
		// that the spawner reads right after the call.
		Passenger_value = ref_selected_level_Meta.ref_level_Info.ref_Total_Passengers [object_INDEX].ref_passenger_Bonus;
		cash = ref_selected_level_Meta.ref_level_Info.ref_Total_Passengers [object_INDEX].ref_Passenger_Cash;
		return ref_selected_level_Meta.ref_level_Info.ref_Total_Passengers [object_INDEX].ref_passenger_Dest_POS [s_Value].transform;


	}

	void set_Destination_False(){
		// Runs right after the spawner starts; since the first spawn waits 0.4 s, every
		// destination marker is hidden before any passenger exists.
		int cP = ref_selected_level_Meta.ref_level_Info.ref_Total_Passengers.Length;
		for (int x = 0; x < cP; x++) {
			int sP = ref_selected_level_Meta.ref_level_Info.ref_Total_Passengers [x].ref_passenger_Dest_POS.Length;
			for (int i = 0; i < sP; i++) {
				ref_selected_level_Meta.ref_level_Info.ref_Total_Passengers [x].ref_passenger_Dest_POS [i].transform.
				gameObject.SetActive (false);
			}
		}
	}
	/// <summary>
	/// Spawn_Passenger_Meta
	/// </summary>
	/// param total passengers
	IEnumerator spawn_Passenger_Meta(int total_Passengers){

		for (int object_Index = 0; object_Index < total_Passengers; object_Index++) {

			// Each spawn first waits 0.4 s of scaled time, so passengers appear one after another
			// and pausing delays them.
			yield return new WaitForSeconds (0.40f);

			// Arguments run left to right: the type index advances and a start marker is chosen
			// before Get_Passenger_DEST_PT, on the next line, sets the bonus and cash read after
			// it.
			GameObject ref_Passenger = Instantiate (ref_passengers_types [Get_Passenger_Index ()], Get_Passenger_StartingPT (object_Index).transform.position, Quaternion.identity) as GameObject;
			ref_Passenger.GetComponent<Passenger_Controller> ().ref_self_Dest_POS = Get_Passenger_DEST_PT (object_Index);
			ref_Passenger.GetComponent<Passenger_Controller> ().ref_self_Bonus = Passenger_value;
			ref_Passenger.GetComponent<Passenger_Controller> ().ref_self_Reward_Cash = cash;
		}
	}
	public void add_time(float ti){
		Debug.Log ("add " + ti);
		// Adds to the selected level's time limit, which Level_Meta keeps counting down.
		ref_mission_organiser.ref_Organiser [0].ref_level_Metas [Singleton<Game_Controller>.Instance.
		                                                         selected_Level - 1].ref_level_Info.ref_basic_Time += ti;
	}

	public void add_Cash(int newcash){
		add_cash += newcash;	
		// Each payout counts one passenger as done, and the level ends when this count reaches 0.
		total_Passengers--;
		ref_Cash_text.text = add_cash+"$";
		ref_Anim_Cash.text = "" + newcash;
		ref_Anim_Cash.enabled = true;
		ref_Anim_Cash.GetComponent<Animator> ().Play ("cash_Anim_1",-1,0);
		ref_Anim_Cash.GetComponent<Animator> ().enabled = true;
		// The cash is also added to the saved Gold total at once, so it is kept even if the level
		// is later failed.
		PlayerPrefs.SetInt ("Gold", PlayerPrefs.GetInt ("Gold", 0) + newcash);
		// Hides the cash popup after 0.9 s and, after the last payout, completes the level 2 s
		// later, both in scaled time.
		Invoke ("Call_Cash_Anim", 0.9f);
	}

	void Call_Cash_Anim(){
		ref_Anim_Cash.GetComponent<Animator> ().enabled = false;
		ref_Anim_Cash.enabled = false;
		if (total_Passengers <= 0) {
			Invoke ("gameovercalled", 2f);
		}

	}


	void gameovercalled(){
        Time.timeScale = 0;
        is_game_completed = true;
        Game_Completed.SetActive (true);
		// Records progress through Game_Controller for the level that was just finished.
		Singleton<Game_Controller> .Instance.unlockNextLevel();
    }
    /// <summary>
    /// This function is for the buttons in Game Dialouge
    /// </summary>
    /// param Button name
    public void Game_Dialouge(string button_Name)
    {
        switch (button_Name)
        {
            case "Home":
                // Time.timeScale is global and carries over between scenes, so each path that
                // leaves a dialog resets it to 1.
                Time.timeScale = 1f;
                DeActiveDialouge();
                SceneManager.LoadScene("Main_Menu");
                break;

            case "Restart":
                Time.timeScale = 1f;
                DeActiveDialouge();
                // Restart plays the level just played again, kept to the unlocked ones.
                Singleton<Game_Controller>.Instance.selected_Level = Mathf.Min(Singleton<Game_Controller>.Instance.selected_Level, Singleton<Game_Controller>.Instance.getAvailableLevels());
                SceneManager.LoadScene("GP");
                break;

            case "Resume":
                Time.timeScale = 1f;
                DeActiveDialouge();
                break;

            case "Pause":
                Time.timeScale = 0f;
                Game_Paused.SetActive(true);
                // Besides showing the pause panel, this asks UIData to show an ad.
                UIData._Instance.ShowAd();
                break;
            case "ChangeCamera":
                // Needs the selected car object to carry a Player_Handler component.
                ref_selected_player[selected_Car].gameObject.GetComponent<Player_Handler>().change_Camera();

                break;
        }
    }

    void DeActiveDialouge()
    {
        // Clears all three flags and hides every panel. is_AD stays set, so Update will not show a
        // failed or completed panel again in this scene.
        is_game_failed = is_game_completed = is_game_Paused = false;
        Game_Paused.SetActive(false);
        Game_Completed.SetActive(false);
        Game_Failed.SetActive(false);
    }





}
