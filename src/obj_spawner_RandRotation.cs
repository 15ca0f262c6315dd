/*
 * On start, sets the object to a random yaw between minAngle and maxAngle around world up,
 * replacing its rotation, and logs the angle.
 */
using UnityEngine;

public class obj_spawner_RandRotation : MonoBehaviour
{
    private float AngleFinal;

    public float minAngle = -50.0f;
    public float maxAngle = 50.0f;

    void Start()
    {

        AngleFinal = Random.Range(minAngle, maxAngle);

        gameObject.transform.rotation = Quaternion.AngleAxis(AngleFinal, Vector3.up);
        Debug.Log("угол спавна: " + AngleFinal);
    }
}
