/*
 * Drives one passenger through pickup and drop-off by watching flags on the shared Player_Handler.
 * Each frame the passenger faces the selected car until picked. Once the handler reports
 * is_passenger_in and the car is not busy, it walks toward the car and boards within 2 units: it
 * parents to the car, marks the car busy and, one second later, hides its skin and sets the car's
 * ispassengerinside. When the handler later raises is_passenger_out, it pays a time bonus and cash
 * once, reappears at the drop point and walks off until destroyed.
 */
using UnityEngine;

public class Passenger_Controller : MonoBehaviour
{
    [HideInInspector]
    public Transform ref_self_Starting_POS;

    [HideInInspector]
    public Transform ref_self_Dest_POS;

    [HideInInspector]
    public float ref_self_Bonus;

    [HideInInspector]
    public bool ref_passenger_picked;

    [HideInInspector]
    public int ref_self_Reward_Cash;

    public GameObject ref_player;

    public GameObject ref_passenger_skin;

    public GameObject Passenger_out_position;

    public AudioClip lets_Go_sound;

    public AudioClip thankyou_sound;

    public AudioClip money_Collect_sound;

    bool reached_passenger;

    float near_to_car;

   private int seleted_Car;

    void Awake()
    {
        // The index chosen in Game_Controller selects which entry of ref_selected_player is this
        // passenger's car; Awake overwrites any ref_player set in the Inspector.
        seleted_Car = Singleton<Game_Controller>.Instance.player_selected_Car;

        Debug.Log("car activated "+seleted_Car);
        

        ref_player = Singleton<Game_Controller>.Instance.ref_Scene_Organiser.ref_selected_player[seleted_Car].gameObject;
    }

     private void Start()
     {
         
     }

    // Update is called once per frame
    void Update()
    {
        if (!ref_passenger_picked)
        {

            gameObject.transform.LookAt(ref_player.transform);
        }

        // Distance in world units; at the approach speed of 2 units per second, a passenger
        // starting 20 units away needs about 9 seconds to reach the 2-unit boarding range.
        near_to_car = Vector3.Distance(gameObject.transform.position, ref_player.transform.position);

        if(near_to_car < 20 && Singleton<Game_Controller>.Instance.ref_Player_Handler.is_passenger_in && !Singleton<Game_Controller>.Instance.ref_Player_Handler.is_car_busy)
        {
            gameObject.GetComponent<Animation>().CrossFade("walk");
            gameObject.transform.Translate(0,0,2 * Time.deltaTime);
        }
        if (near_to_car < 2 && Singleton<Game_Controller>.Instance.ref_Player_Handler.is_passenger_in && !Singleton<Game_Controller>.Instance.ref_Player_Handler.is_car_busy)
        {
            gameObject.GetComponent<Animation>().CrossFade("sit");

            Singleton<Game_Controller>.Instance.ref_soundController.ref_AudioSourceBG.PlayOneShot(lets_Go_sound);

            ref_self_Dest_POS.transform.gameObject.SetActive(true);
            gameObject.transform.parent = Singleton<Game_Controller>.Instance.ref_Scene_Organiser.ref_selected_player[seleted_Car].transform;
           
            // Undoes the kinematic lock Player_Handler applied when its start countdown ended, so
            // the car can drive again with the passenger aboard.
            ref_player.gameObject.GetComponent<Rigidbody>().isKinematic = false;

            // Setting is_car_busy here keeps both this block and the approach block from running
            // again on later frames.
            Singleton<Game_Controller>.Instance.ref_Player_Handler.is_car_busy = true;

            ref_passenger_picked = true;

            Debug.Log("player is free to move");

            Invoke("activefalsepassenger", 1f);
        }

        if(Singleton<Game_Controller>.Instance.ref_Player_Handler.is_passenger_out && ref_passenger_picked && !reached_passenger)
        {
            // reached_passenger makes the payout run once, even though is_passenger_out stays true
            // on later frames.
            reached_passenger = true;

            Singleton<Game_Controller>.Instance.ref_soundController.ref_AudioSourceBG.PlayOneShot(thankyou_sound);

            Singleton<Game_Controller>.Instance.ref_soundController.ref_AudioSourceBG.PlayOneShot(money_Collect_sound);

            Singleton<Game_Controller>.Instance.ref_Scene_Organiser.add_time(ref_self_Bonus);

            Singleton<Game_Controller>.Instance.ref_Scene_Organiser.add_Cash(ref_self_Reward_Cash);

            ref_passenger_skin.gameObject.SetActive(true);
          

            gameObject.transform.position = Singleton<Game_Controller>.Instance.ref_Player_Handler.passenger_Drop_position.transform.position;
            gameObject.transform.rotation = Singleton<Game_Controller>.Instance.ref_Player_Handler.passenger_Drop_position.transform.rotation;

            
            Singleton<Game_Controller>.Instance.ref_Player_Handler.is_car_busy = false;
            gameObject.transform.parent = null;


            Invoke("goAway", 3f);

            // Destruction at 4 s comes one second after goAway moves the passenger to
            // Passenger_out_position at 3 s.
            Destroy(gameObject, 4);
        }


        if (Singleton<Game_Controller>.Instance.ref_Player_Handler.is_passenger_out && ref_passenger_picked)
        {
            gameObject.GetComponent<Animation>().CrossFade("walk");
            gameObject.transform.Translate(0, 0, 2 * Time.deltaTime);
        }
    }

    void goAway()
    {
       
        gameObject.transform.position = Passenger_out_position.transform.position;
    }

    void activefalsepassenger()
    {
       
        ref_passenger_skin.gameObject.SetActive(false);
        ref_player.GetComponent<Player_Handler>().ispassengerinside = true;
    }
}
