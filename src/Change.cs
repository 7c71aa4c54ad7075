using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Change : MonoBehaviour
{
    /// <summary>
    /// Must be above zero; a zero duration skips the loop and snaps straight to the targets.
    /// </summary>
    public float duration = 1.0f; // Duration of the transformation

    public Vector3 targetPosition;
    public Vector3 targetScale;

    public void StartTransformation()
    {
        // Start values are captured here, so a second call mid-run starts another coroutine that
        // fights the first.
        StartCoroutine(TransformObject(transform.position, transform.localScale));
    }

    IEnumerator TransformObject(Vector3 startPosition, Vector3 startScale)
    {
        float elapsedTime = 0;
        // Progress is elapsedTime / duration, e.g. 0.25 s into 1 s gives 0.25 of the way.
        while (elapsedTime < duration)
        {
            // Interpolate position and scale over time
            transform.position = Vector3.Lerp(startPosition, targetPosition, elapsedTime / duration);
            transform.localScale = Vector3.Lerp(startScale, targetScale, elapsedTime / duration);

            // Time is added after the lerp, so the first frame shows the start pose.
            elapsedTime += Time.deltaTime;
            yield return null;
        }

        // Ensure final position and scale are exactly the target values
        transform.position = targetPosition;
        transform.localScale = targetScale;
    }
}
