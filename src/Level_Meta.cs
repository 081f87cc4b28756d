/*
 * Holds one level's setup: player start points, a time limit, and passengers with start points,
 * destinations, a time bonus and cash. While enabled, it counts the time limit down each frame and
 * shows whole seconds.
 */
using UnityEngine;
using UnityEngine.UI;

public class Level_Meta : MonoBehaviour {

	public Text Drive_Time;
	public Level_Info ref_level_Info;

	[System.Serializable]
	public class Level_Info{
		public int level_No;
		public Transform[] ref_player_Starting_POS;
		public float ref_basic_Time;
		public Passenger_Info[] ref_Total_Passengers;
	}

	[System.Serializable]
	public class Passenger_Info{
		public Transform[] ref_passenger_Starting_POS;
		public Transform[] ref_passenger_Dest_POS;
		public float ref_passenger_Bonus;
		public int ref_Passenger_Cash;
	}

	// Use this for initialization
	void Start () {

    }
	
	// Update is called once per frame
	void Update () {

		// The field itself is decremented, so time added through Scene_Organiser.add_time extends
		// this countdown; a remaining 12.7 shows as 12. Once it reaches 0, the fail flag is set
		// every frame, which needs a Scene_Organiser registered with Game_Controller.
		if(ref_level_Info.ref_basic_Time>0f){
			ref_level_Info.ref_basic_Time -= Time.deltaTime;
			Drive_Time.text = ""+(int)ref_level_Info.ref_basic_Time;
		}
		else
        {
            Singleton<Game_Controller>.Instance.ref_Scene_Organiser.is_game_failed = true;
        }

	}
}
