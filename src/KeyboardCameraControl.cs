/*
 * Turns this object from the input axes: Horizontal yaws it about world up, and Vertical pitches
 * it about its own right axis, with positive values tilting it upward.
 */
using UnityEngine;
using Unity.Cinemachine;

public class KeyboardCameraControl : MonoBehaviour
{
    public CinemachineCamera cineCamera;
    public float rotationSpeed = 50f;

    void Update()
    {
        float horizontal = Input.GetAxis("Horizontal");
        float vertical = Input.GetAxis("Vertical");

        transform.Rotate(Vector3.up, horizontal * rotationSpeed * Time.deltaTime, Space.World);
        transform.Rotate(Vector3.right, -vertical * rotationSpeed * Time.deltaTime, Space.Self);
    }
}
