/*
 * Drives the object with the legacy input axes each frame. The Horizontal axis moves it along its
 * forward direction and the Vertical axis yaws it.
 */
using UnityEngine;
using Unity.Cinemachine;

public class ExcavatorDrive : MonoBehaviour
{
    public float moveSpeed = 5f;
    public float turnSpeed = 50f;

    void Update()
    {
        float move = Input.GetAxis("Horizontal") * moveSpeed * Time.deltaTime;
        float turn = Input.GetAxis("Vertical") * turnSpeed * Time.deltaTime;

        transform.Translate(Vector3.forward * move);
        transform.Rotate(Vector3.up * turn);
    }
}
