// Stand-in for Edy's Vehicle Physics: the camera controller and the input component that holds the
// brake. It drives no vehicle.
using UnityEngine;

namespace EVP
{
	public class VehicleCameraController : MonoBehaviour { }

	public class VehicleStandardInput : MonoBehaviour
	{
		public float BrakeValue;
	}
}
