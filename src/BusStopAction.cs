/*
 * Holds the bus at pick-up and drop-off points while its trigger overlaps them. Each physics frame
 * it either stops the bus with the door open or releases it with the door closed, depending on
 * whether the stop or the bus still has passengers. References are resolved once in Start, and
 * leaving a point clears its flag and atstop.
 */
using UnityEngine;
using EVP;
public class BusStopAction : MonoBehaviour
{
   public bool OnStop,OnDropPoint;
   public GameObject CameraController;
   public VehicleCameraController _CameraScript;
   public GameObject BusStopCameraLookAt;
   public VehicleStandardInput CarInputControle;
   public GameObject _BusContrtoller;
   public GenralBusInput _BusControllerScript;

   public GameObject BusDoor;
   Animator _AnimatorController;

   public GameObject GameController;
   public GameController GameControllerScript;
    // Start is called before the first frame update
    void Start()
    {
        // CameraController, _BusContrtoller and BusDoor must be set in the Inspector, and the
        // scene needs objects tagged VehicleManager and GameController, or these lookups throw.
        _CameraScript = CameraController.GetComponent<VehicleCameraController>();
        CarInputControle = GameObject.FindGameObjectWithTag("VehicleManager").GetComponent<VehicleStandardInput>();
        _BusControllerScript = _BusContrtoller.GetComponent<GenralBusInput>();
        _AnimatorController = BusDoor.GetComponent<Animator>();
        GameController = GameObject.FindGameObjectWithTag("GameController");
        GameControllerScript = GameController.GetComponent<GameController>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnTriggerStay(Collider other)
    {
        // Points are matched by exact object name rather than tag, and the PickPoint object is
        // expected to carry a BusStop component.
        if(other.gameObject.name=="PickPoint")
        {
            OnStop = true;
            if(other.gameObject.GetComponent<BusStop>().StopEmpty==false)
            {
                // Pausing the body, zeroing its velocity and applying full brake together hold the
                // bus still for as long as the stop has passengers.
                gameObject.GetComponent<RigidbodyPause>().pause=true;
                gameObject.GetComponent<Rigidbody>().velocity = Vector3.zero;
                CarInputControle.BrakeValue = 1;
                _AnimatorController.SetBool("DoorOpen", true);
            }
            else if(other.gameObject.GetComponent<BusStop>().StopEmpty == true)
            {
                // Once the stop reports empty, the brake is released and the body unpaused, so the
                // bus can drive off while it is still inside the trigger.
                CarInputControle.BrakeValue = 0;
                _AnimatorController.SetBool("DoorOpen", false);
                _AnimatorController.SetBool("DoorClose", true);
                gameObject.GetComponent<RigidbodyPause>().pause = false;
            }
            _BusControllerScript.atstop=true;
        }
        else if(other.gameObject.name == "DropPoint")
        {
            OnDropPoint = true;
            if(GameControllerScript.BusEmpty==false)
            {
                CarInputControle.BrakeValue = 1;
                _AnimatorController.SetBool("DoorOpen", true);
                // DoorClose is reset here, unlike in the pick-up branch, so a close flag set at an
                // earlier stop is cleared.
                _AnimatorController.SetBool("DoorClose", false);
                gameObject.GetComponent<RigidbodyPause>().pause = true;
                gameObject.GetComponent<Rigidbody>().velocity = Vector3.zero;
            }
            else if(GameControllerScript.BusEmpty = true)
            {
                CarInputControle.BrakeValue = 0;
                _AnimatorController.SetBool("DoorOpen", false);
                _AnimatorController.SetBool("DoorClose", true);
                gameObject.GetComponent<RigidbodyPause>().pause = false;
            }
            _BusControllerScript.atstop=true;

        }
    }
    private void OnTriggerExit(Collider other)
    {
        if (other.gameObject.name == "PickPoint")
        {
            OnStop = false;
            _BusControllerScript.atstop = false;
        }
        else if(other.gameObject.name == "DropPoint")
        {
            OnDropPoint = false;
            _BusControllerScript.atstop = false;
        }
    }
}
