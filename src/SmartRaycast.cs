/*
 * Halts a spline-following traffic vehicle when obstacles lie ahead. Each physics step,
 * FixedRaycasts casts six rays against raycastLayers and sets raycasting when the wide ray or
 * either tight forward ray hits. Update reads that flag to pause or resume TrafficVan's splineMove
 * and to spin or hold the wheels. The side rays set sideTurn and sideTurn1 instead, and sideTurn1
 * makes Update slide the object toward world left.
 */
using UnityEngine;
using SWS;
public class SmartRaycast : MonoBehaviour {
    /// <summary>
    /// Written only in FixedRaycasts and read in Update, so Update acts on the result of the latest
    /// physics step.
    /// </summary>
    bool raycasting;
    public LayerMask raycastLayers;
	/// <summary>
	/// Each value is both a ray's maximum length and the divisor for that ray's avoid weight.
	/// </summary>
	public int wideRayDistance = 20, tightRayDistance = 20, longRayDistance = 20, sideRayDistance = 4;
    public bool sideTurn1;
	public bool sideTurn;
	[System.Serializable]
	public class ExampleClass5{
        public SWS.splineMove moveRef;
    }
	
	public ExampleClass5 TrafficVan;
	public float Speed;
	public GameObject[] Wheels;
	 void Start(){
		
	}
	void FixedUpdate () {
        FixedRaycasts(); //Our function for making the raycasts
	}
	void Update (){
		if(Time.timeScale != 0&&raycasting == false){
			foreach (GameObject go in Wheels){
				// Speed is degrees per frame about local X; for example, Speed 5 turns each wheel
				// 5 degrees every frame.
				go.transform.Rotate(Vector3.right * Speed);
			}
		}
		else{
		if(raycasting == true||Time.timeScale == 0)
		{
				foreach (GameObject go in Wheels){
				go.transform.Rotate(Vector3.right * 0);
				
			}
		}
		}
		
		if(raycasting == true){
			// Pause or Resume is called on every frame the flag holds, not just when it changes.
			TrafficVan.moveRef.Pause(0f);
		}
		else {
			if(raycasting == false){
			TrafficVan.moveRef.Resume();
			}
		}
		
		if(sideTurn1){
			// While the left side ray hits, the vehicle moves one unit per second toward world
			// left.
			transform.Translate(Vector3.left* Time.deltaTime, Space.World);
		}	
	}
	void FixedRaycasts () {
		bool rightTightHit = false;
		bool wideHit = false;
		bool leftTightHit = false;
		bool frontHit = false;
		bool isRayLong = false;
		Vector3 forward = transform.TransformDirection(Vector3.forward);
		RaycastHit hit;
		float frontAvoid = 0f;
		float leftTightAvoid = 0.0f;
		float rightTightAvoid = 0.0f;
		float wideAvoid = 0f;
		float rightSideAvoid = 0f;
		float leftSideAvoid = 0f;
		// White rays show every ray's full length in the Scene view; rays that hit are drawn again
		// in red.
		Debug.DrawRay(transform.position, Quaternion.AngleAxis(7, transform.up) * forward * tightRayDistance, Color.white);
		Debug.DrawRay(transform.position, Quaternion.AngleAxis(-7, transform.up) * forward * tightRayDistance, Color.white);
		Debug.DrawRay(transform.position, Quaternion.AngleAxis(0, transform.up) * forward * longRayDistance, Color.white);
		Debug.DrawRay(transform.position, Quaternion.AngleAxis(90, transform.up) * forward * sideRayDistance, Color.white);
		Debug.DrawRay(transform.position, Quaternion.AngleAxis(-90, transform.up) * forward * sideRayDistance, Color.white);
		// A negative angle about transform.up turns the ray left in Unity's left-handed frame.
		if(Physics.Raycast (transform.position, Quaternion.AngleAxis(-25, transform.up) * forward, out hit, wideRayDistance, raycastLayers)) {
			Debug.DrawRay(transform.position, Quaternion.AngleAxis(-25, transform.up) * forward * wideRayDistance, Color.red);
			// The weight falls from 0.5 at contact to 0 at full range; a hit at 10 of 20 gives
			// 0.25.
			wideAvoid = Mathf.Lerp(0.5f, 0, (hit.distance / wideRayDistance));
			wideHit = true;
		}
		else {
			wideAvoid = 0;
			wideHit = false;
		}
		if(Physics.Raycast (transform.position, Quaternion.AngleAxis(7, transform.up) * forward, out hit, tightRayDistance, raycastLayers)) {
			Debug.DrawRay(transform.position, Quaternion.AngleAxis(7, transform.up) * forward * tightRayDistance, Color.red);
			// The weight runs from -1 at contact to 0 at full range; a hit at 5 of 20 gives -0.75.
			rightTightAvoid = Mathf.Lerp(-1, 0, (hit.distance / tightRayDistance));
			rightTightHit = true;
		}
		else {
			rightTightAvoid = 0;
			rightTightHit = false;
		}
		if(Physics.Raycast (transform.position, Quaternion.AngleAxis(-7, transform.up) * forward, out hit, tightRayDistance, raycastLayers)) {
			Debug.DrawRay(transform.position, Quaternion.AngleAxis(-7, transform.up) * forward * tightRayDistance, Color.red);
			leftTightAvoid = Mathf.Lerp(1, 0, (hit.distance / tightRayDistance));
			leftTightHit = true;
		}
		else {
			leftTightAvoid = 0;
			leftTightHit = false;
		}
		if(Physics.Raycast (transform.position, Quaternion.AngleAxis(90, transform.up) * forward, out hit, sideRayDistance, raycastLayers)) {
			Debug.DrawRay(transform.position, Quaternion.AngleAxis(90, transform.up) * forward * sideRayDistance, Color.red);
			rightSideAvoid = Mathf.Lerp(-0.5f, 0, (hit.distance / sideRayDistance));
			// The side rays set only the sideTurn flags, so a side hit never pauses the vehicle.
			sideTurn = true;
		}
		else {
			rightSideAvoid = 0;
			sideTurn = false;
		}
		if(Physics.Raycast (transform.position, Quaternion.AngleAxis(-90, transform.up) * forward, out hit, sideRayDistance, raycastLayers)) {
			Debug.DrawRay(transform.position, Quaternion.AngleAxis(-90, transform.up) * forward * sideRayDistance, Color.red);
			leftSideAvoid = Mathf.Lerp(0.5f, 0, (hit.distance / sideRayDistance));
			sideTurn1 = true;
		}
		else {
			leftSideAvoid = 0;
			sideTurn1 = false;
		}
		// The straight ray draws red on a hit but sets no flag.
		if(Physics.Raycast(transform.position, Quaternion.AngleAxis(0, transform.up)* forward, out hit, longRayDistance, raycastLayers)) {
			Debug.DrawRay(transform.position, Quaternion.AngleAxis(0, transform.up) * forward * longRayDistance, Color.red);
		}
		else {
		}
		// Of these flags, only the wide and two tight ones are set above, so those three rays
		// decide whether the vehicle stops.
		if(rightTightHit == true || wideHit == true || leftTightHit == true || frontHit == true || isRayLong == true) {
			raycasting = true;
		}
		else {
			raycasting = false;
		}
	}
}
