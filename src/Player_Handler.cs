/*
 * Runs the car side of each ride. Arrow points at the nearest "passenger" collider, or at the
 * object tagged "dest" while a passenger is aboard, and the distance is shown with an "m" suffix.
 * Holding the car in a "start" or "dest" trigger runs a 4-second countdown on the cut-scene
 * camera; when it ends, the trigger is destroyed and is_passenger_in or is_passenger_out flips,
 * which Passenger_Controller reads to board or pay off the passenger. It also switches among three
 * cameras and shows the dashboard only with the inner view.
 */
using UnityEngine;
using UnityEngine.UI;

public class Player_Handler : MonoBehaviour
{

    public Text counter_timer;
    /// <summary>
    /// Seconds left in the trigger countdown; reset to 4 whenever a countdown completes or the car
    /// leaves any trigger.
    /// </summary>
    float left_time;

    // variables for level complete trigger

    [HideInInspector]
    public bool is_passenger_in;

    [HideInInspector]
    public bool is_passenger_out;

    [HideInInspector]
    public bool is_car_busy;





    // variables for ditance check

    [HideInInspector]
    public float ref_player_distance;

    public Text ref_Player_distance_text;

    float far_from_player;

    [HideInInspector]
    public float near_to_player = 1000f;

    public GameObject passenger_Drop_position;

    public GameObject Arrow;

    public GameObject Arrow_Target;

    public GameObject Arrow_Destination_Target;

    /// <summary>
    /// Static, so while a registered handler still exists, later handlers keep their own state but
    /// are not registered with Game_Controller.
    /// </summary>
    static Player_Handler _instance;

    /// <summary>
    /// True while the car sits in a start or dest trigger; it freezes the arrow and distance text
    /// during the countdown.
    /// </summary>
    bool dont_LookAt;

    //health
    public Image Health_Image;
    [HideInInspector]
    public float health_Bar_value = 1f;

    public Camera firstCamera;

    public Camera secondCamera;

    public Camera inner_View_camera;

    public GameObject dashboard;

    public GameObject camera_Parent;

    public bool ispassengerinside;

    // Start is called before the first frame update
    void Start()
    {
        firstCamera.enabled = true;
        inner_View_camera.enabled = false;
        secondCamera.enabled = false;
        dashboard.SetActive(false);
        camera_Parent.GetComponent<Animator>().enabled = false;
        ispassengerinside = false;

        health_Bar_value = 1f;

        is_car_busy = false;

        if (!_instance)
        {
            _instance = this;
            Singleton<Game_Controller>.Instance.ref_Player_Handler = _instance;
        }

        counter_timer.enabled = false;

        left_time = 4;
    }

    // Update is called once per frame
    void Update()
    {
        if (!is_passenger_in && !dont_LookAt)
        {
            FindPassenger(gameObject.transform.position, 10000);

            if (Arrow_Target != null)
            {
                far_from_player = Vector3.Distance(gameObject.transform.position, Arrow_Target.transform.position);

                ref_Player_distance_text.text = (int)far_from_player + "m";

                Arrow.transform.LookAt(Arrow_Target.transform);
            }
        }
        else if (is_passenger_in && !dont_LookAt)
        {
            // Looked up by tag every frame; a null result, such as after the dest trigger object
            // is destroyed, leaves the arrow and text unchanged.
            Arrow_Destination_Target = GameObject.FindGameObjectWithTag("dest");

            if(Arrow_Destination_Target != null)
            {
                far_from_player = Vector3.Distance(gameObject.transform.position, Arrow_Destination_Target.transform.position);

                ref_Player_distance_text.text = (int)far_from_player + "m";

                Arrow.transform.LookAt(Arrow_Destination_Target.transform);
            }
        }


        Health_Image.fillAmount = health_Bar_value;


        // Set by Passenger_Controller one second after boarding; the camera reset runs once
        // because the flag is cleared here.
        if (ispassengerinside)
        {
            firstCamera.enabled = true;
            secondCamera.enabled = false;
            inner_View_camera.enabled = false;
            ispassengerinside = false;
        }


        if (inner_View_camera.enabled)
        {
            dashboard.SetActive(true);
        }
        else
        {
            dashboard.SetActive(false);
        }
       

       
    }

    public void detect_Health()
    {
    }


    private void OnTriggerStay(Collider other)
    {
        if(other.gameObject.tag == "start" && !is_passenger_in)
        {
            dont_LookAt = true;

            // Example: starting from 4, each call subtracts the frame time, so the integer cast
            // shows 3, 2, 1, 0, and boarding fires on the first call at 0 or below.
            if (left_time <= 0)
            {

                is_passenger_in = true;

                counter_timer.enabled = false;

                is_passenger_out = false;


                // Holds the car still while the passenger walks to it; Passenger_Controller clears
                // isKinematic when the passenger boards.
                GetComponent<Rigidbody>().isKinematic = true;

                // Destroying the trigger stops it from starting another countdown for this ride.
                Destroy(other.gameObject);

                dont_LookAt = false;

                left_time = 4;

                Debug.Log("here is in start trigger");

            }
            else
            {
                counter_timer.enabled = true;

                left_time -= Time.deltaTime;

                counter_timer.text = "" + (int)left_time;

                // cameraAnim starts from time 0 when the cut-scene camera comes on, then plays on.
                bool cut_scene_starts = !secondCamera.enabled;
                secondCamera.enabled = true;
                firstCamera.enabled = false;

                inner_View_camera.enabled = false;

                camera_Parent.GetComponent<Animator>().enabled = true;
                if (cut_scene_starts)
                    camera_Parent.GetComponent<Animator>().Play("cameraAnim", -1, 0f);
            }
        }

        if(other.gameObject.tag == "dest" && !is_passenger_out)
        {
            dont_LookAt = true;

            if (left_time <= 0)
            {
                
                
                // Passenger_Controller reads this flag to pay out, and clearing is_passenger_in
                // sends the arrow back to passenger search.
                is_passenger_out = true;

                counter_timer.enabled = false;

                is_passenger_in = false;

          

                Destroy(other.gameObject);

                
                left_time = 4;
                dont_LookAt = false;

                Debug.Log("here is in dest trigger");
            }
            else
            {
                counter_timer.enabled = true;

                left_time -= Time.deltaTime;

                counter_timer.text = "" + (int)left_time;

                bool cut_scene_starts = !secondCamera.enabled;
                secondCamera.enabled = true;
                firstCamera.enabled = false;

                inner_View_camera.enabled = false;

                camera_Parent.GetComponent<Animator>().enabled = true;
                if (cut_scene_starts)
                    camera_Parent.GetComponent<Animator>().Play("cameraAnim", -1, 0f);

                // One switch back, two seconds after the car's last step in the trigger.
                CancelInvoke("BackToMainCamera");
                Invoke("BackToMainCamera", 2f);
            }
        }

       
     
    }


    void BackToMainCamera()
    {
        firstCamera.enabled = true;
        secondCamera.enabled = false;
        inner_View_camera.enabled = false;
    }


    private void OnTriggerExit(Collider other)
    {
        // Leaving any trigger before the countdown ends cancels it: the timer restarts at 4 and
        // the main camera returns.
        counter_timer.enabled = false;

        dont_LookAt = false;

        left_time = 4;

        firstCamera.enabled = true;
        secondCamera.enabled = false;
        inner_View_camera.enabled = false;

        camera_Parent.GetComponent<Animator>().enabled = false;

    }



    void FindPassenger(Vector3 center, float radius)
    {
        Collider[] hitColliders = Physics.OverlapSphere(center, radius);

        int i = 0;

        while (i < hitColliders.Length)
        {
            if (hitColliders[i].tag == "passenger")
            {
                far_from_player = Vector3.Distance(gameObject.transform.position, hitColliders[i].transform.position);

            }

            
            // Only a passenger collider can become Arrow_Target.
            if (hitColliders[i].tag == "passenger" && far_from_player != 0 && near_to_player > far_from_player)
            {
                // Example: passengers at 50 and 30 units, scanned in that order, set
                // near_to_player to 50 then 30, leaving the 30-unit one as target; a passenger at
                // 1000 units or more never qualifies.
                near_to_player = far_from_player;


                // Each new closer target schedules another repeating locate_Direction call, first
                // after 1 s and then every 2 s.
                InvokeRepeating("locate_Direction", 1, 2);

                Arrow_Target = hitColliders[i].gameObject;

            }

            i++;
        }
    }

    void locate_Direction()
    {
        // Forgetting the best distance lets the next scan choose afresh, so a different passenger
        // can win once the car has moved closer to it.
        near_to_player = 1000;
    }

    public void change_Camera()
    {
        // While the cut-scene camera is on, the toggle does nothing; otherwise it alternates
        // between firstCamera and inner_View_camera.
        if (!secondCamera.enabled)
        {
            if (!inner_View_camera.enabled)
            {
                inner_View_camera.enabled = true;
                firstCamera.enabled = false;
                secondCamera.enabled = false;
            }
            else
            {
                firstCamera.enabled = true;
                inner_View_camera.enabled = false;
                secondCamera.enabled = false;
            }

          

        }
        
    }

}
