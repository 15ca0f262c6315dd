/*
 * When the flag is set, on start moves this Rigidbody's center of mass to the marker's
 * localPosition, which lines up only if the marker is a direct child.
 */
using UnityEngine;

public class Setter_centerOfMass : MonoBehaviour
{
    Rigidbody rb;

    public GameObject gObj_point_centerOfMass;

    public bool setNewCenterOfMass = true;

    void Start()
    {
        if (setNewCenterOfMass) {
            rb = gameObject.GetComponent<Rigidbody>();
            rb.centerOfMass = gObj_point_centerOfMass.transform.localPosition;
        }
    }
}
