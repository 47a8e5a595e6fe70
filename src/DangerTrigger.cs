/*
 * Flashes an indicator while a collider tagged Obstacle is inside this object's trigger. Entering
 * restarts a toggling coroutine, and exiting stops it and hides the indicator. flashRoutine keeps
 * the running coroutine so either event can stop it.
 */
using System.Collections;
using UnityEngine;

public class DangerTrigger : MonoBehaviour
{
    public Transform dangerIndicator; // UI or 3D arrow indicator
    public float flashInterval = 0.3f;

    private Coroutine flashRoutine;

    void Start()
    {
        if (dangerIndicator != null)
            dangerIndicator.gameObject.SetActive(false);
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Obstacle") && dangerIndicator != null)
        {
            // Stops an earlier flash so two loops never toggle the indicator together.
            if (flashRoutine != null)
                StopCoroutine(flashRoutine);
            flashRoutine = StartCoroutine(FlashIndicator());
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if (other.CompareTag("Obstacle") && dangerIndicator != null)
        {
            if (flashRoutine != null)
            {
                StopCoroutine(flashRoutine);
                flashRoutine = null;
            }
            dangerIndicator.gameObject.SetActive(false);
        }
    }

    IEnumerator FlashIndicator()
    {
        while (true)
        {
            // The indicator starts hidden, so the first toggle shows it; with 0.3 it then
            // alternates every 0.3 s.
            dangerIndicator.gameObject.SetActive(!dangerIndicator.gameObject.activeSelf);
            yield return new WaitForSeconds(flashInterval);
        }
    }
}
