using UnityEngine;

public class RigidbodyPause : MonoBehaviour
{
    // While true the Rigidbody on this object is held still; false lets it move again.
    public bool pause;
    Rigidbody _Rigidbody;

    void Start()
    {
        _Rigidbody = gameObject.GetComponent<Rigidbody>();
    }

    void Update()
    {
        _Rigidbody.isKinematic = pause;
    }
}
