using UnityEngine;

public class Vehicles_Lights_Handler : MonoBehaviour
{
    public  Light[] v_lights;

    // Start is called before the first frame update
    void Start()
    {
      
        // Toggles every second, starting one second after Start.
        InvokeRepeating("OnOff",1,1);
        
    }

    void OnOff()
    {
        int i = 0;

        // The first light decides the state for all; an empty array throws here.
        if (v_lights[i].enabled)
        {
            for (i = 0; i < v_lights.Length; i++)
            {
                v_lights[i].enabled = false;
            }

        }
        else
        {
            for (i = 0; i < v_lights.Length; i++)
            {
                v_lights[i].enabled = true;
            }

        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
