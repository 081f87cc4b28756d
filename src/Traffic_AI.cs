/*
 * Spins each tyre while the car moves and, on hitting a "Player" collider, pauses its hoMove for 5
 * seconds before resuming.
 */
using UnityEngine;

public class Traffic_AI : MonoBehaviour
{
    public GameObject[] tyres;

    bool can_Stop = true;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (can_Stop)
        {
            for (int i = 0; i < tyres.Length; i++)
            {

                // Turns 20 degrees per frame, not scaled by frame time.
                tyres[i].gameObject.transform.Rotate(-20, 0, 0);


            }
        }
        
    }

    private void OnCollisionEnter(Collision other)
    {
        if(other.collider.tag == "Player")
        {

            // Collisions during the pause return here, so only one Resume is scheduled.
            if (!can_Stop)
                return;

            can_Stop = false;

            gameObject.GetComponent<hoMove>().Pause();

            Invoke("startMove", 5);

            Debug.Log("here traffic is collided to the player");
        }
    }

    void startMove()
    {
        can_Stop = true;
        gameObject.GetComponent<hoMove>().Resume();
    }
}
