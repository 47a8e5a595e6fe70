/*
 * Switches between two Cinemachine cameras by setting one to priority 10 and the other to 0, and
 * the higher one goes live. Start picks the cabin view, then keys 1 and 2 choose the cabin or
 * third person view.
 */
using UnityEngine;
using Unity.Cinemachine;

public class CameraSwitchVirtual : MonoBehaviour
{
    [Header("Virtual Cameras")]
    public CinemachineCamera cabinCam;       // Drag your Cabin VCam here
    public CinemachineCamera thirdPersonCam; // Drag your Third Person VCam here

    void Start()
    {
        // Set default priorities
        if (cabinCam != null) cabinCam.Priority = 10;
        if (thirdPersonCam != null) thirdPersonCam.Priority = 0;
    }

    void Update()
    {
        // Switch with keyboard input
        if (Input.GetKeyDown(KeyCode.Alpha1))
        {
            ActivateCabinCam();
        }
        else if (Input.GetKeyDown(KeyCode.Alpha2))
        {
            ActivateThirdPersonCam();
        }
    }

    private void ActivateCabinCam()
    {
        if (cabinCam != null) cabinCam.Priority = 10;
        if (thirdPersonCam != null) thirdPersonCam.Priority = 0;
    }

    private void ActivateThirdPersonCam()
    {
        if (cabinCam != null) cabinCam.Priority = 0;
        if (thirdPersonCam != null) thirdPersonCam.Priority = 10;
    }
}
