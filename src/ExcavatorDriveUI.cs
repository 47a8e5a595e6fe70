/*
 * Drives an excavator from held UI buttons, reading its move and turn speeds once from a
 * TerrainData asset in Start. Each Start or Stop method sets a flag, and Update applies every set
 * flag each frame. It moves this object along basePart's up axis and rotates turnTarget, or
 * basePart together with bodyPart, about local Z. Escape loads scene 0.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ExcavatorDriveUI : MonoBehaviour
{
    [Header("Terrain Settings")]
    public TerrainData terrainData;

    [Header("Turn Target")]
    public Transform turnTarget;       // Object to rotate for turning left/right
    public Transform basePart;         // basePart for moving and rotating
    public Transform bodyPart;         // Another part that rotates along with basePart

    /// <summary>
    /// These stay zero when no TerrainData is assigned, and the buttons then move and turn nothing.
    /// </summary>
    private float moveSpeed;
    private float turnSpeed;

    private bool moveForward = false;
    private bool moveBackward = false;
    private bool turnLeft = false;
    private bool turnRight = false;
    private bool bothTurnLeft = false;
    private bool bothTurnRight = false;

    void Start()
    {
        if (terrainData != null)
        {
            moveSpeed = terrainData.moveSpeed;
            turnSpeed = terrainData.turnSpeed;
        }
    }

    void Update()
    {
        // Back to main menu
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // Build index 0 is the first scene in the build settings.
            SceneManager.LoadScene(0);
        }

        // Move forward
        if (moveForward)
        {
            // Movement follows basePart's up axis, not this object's own, so turning basePart
            // changes the travel direction. Holding forward and backward together cancels out.
            transform.position += basePart.up * moveSpeed * Time.deltaTime;
        }

        // Move backward
        if (moveBackward)
        {
            transform.position -= basePart.up * moveSpeed * Time.deltaTime;
        }

        // Turn left
        if (turnLeft && turnTarget != null)
        {
            // Left is negative Z and right is positive Z, in turnTarget's own frame.
            turnTarget.Rotate(0, 0, -turnSpeed * Time.deltaTime, Space.Self);
        }

        // Turn right
        if (turnRight && turnTarget != null)
        {
            turnTarget.Rotate(0, 0, turnSpeed * Time.deltaTime, Space.Self);
        }

        // Both turn left (basePart + bodyPart)
        float rotationAmount = turnSpeed * Time.deltaTime;

        if (bothTurnLeft)
        {
            if (basePart != null) basePart.Rotate(0, 0, -rotationAmount, Space.Self);
            if (bodyPart != null) bodyPart.Rotate(0, 0, -rotationAmount, Space.Self);
        }

        // Both turn right (basePart + bodyPart)
        if (bothTurnRight)
        {
            if (basePart != null) basePart.Rotate(0, 0, rotationAmount, Space.Self);
            if (bodyPart != null) bodyPart.Rotate(0, 0, rotationAmount, Space.Self);
        }
    }

    // UI button controls
    public void StartMovingForward() => moveForward = true;
    public void StopMovingForward() => moveForward = false;

    public void StartMovingBackward() => moveBackward = true;
    public void StopMovingBackward() => moveBackward = false;

    public void StartTurningLeft() => turnLeft = true;
    public void StopTurningLeft() => turnLeft = false;

    public void StartTurningRight() => turnRight = true;
    public void StopTurningRight() => turnRight = false;

    public void StartBothTurningLeft() => bothTurnLeft = true;
    public void StopBothTurningLeft() => bothTurnLeft = false;

    public void StartBothTurningRight() => bothTurnRight = true;
    public void StopBothTurningRight() => bothTurnRight = false;
}
