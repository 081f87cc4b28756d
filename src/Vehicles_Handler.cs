using UnityEngine;

/// <summary>
/// Holds a list of vehicle objects; no behaviour is defined yet.
/// </summary>
public class Vehicles_Handler : MonoBehaviour
{
    public GameObject[] Vehicles;

    int selected_Vehicle;

    // Start is called before the first frame update
    void Start()
    {
       
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
