/*
 * Tracks how many passengers wait at a stop, tells a bus inside its trigger whether to stay, and
 * marks the stop empty once StopPassenger_Out removes the last passenger.
 */
using UnityEngine;

public class BusStop : MonoBehaviour
{
    public int StopPassenger;
    public bool StopEmpty;
    public bool BusArrieved;
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    private void OnTriggerStay(Collider other)
    {
        if(other.gameObject.tag== "Bus" && StopEmpty==false)
        {
            BusArrieved=true;
        }
        else if(other.gameObject.tag == "Bus" && StopEmpty ==true)
        {
            BusArrieved = false;
        }
    }

    public void StopPassenger_Out()
    {
        if(StopPassenger>0)
        {
            StopPassenger--;
            if(StopPassenger==0)
            {
                // Reaching zero sets StopEmpty, which the trigger check then reads to keep
                // BusArrieved false.
                StopEmpty = true;
                BusArrieved = false;
            }
        }
        else if(StopPassenger == 0)
        {
            Debug.Log("this Code is Debugging in Passenger ==0");
        }
    }
}
