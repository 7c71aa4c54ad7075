/*
 * Records the world position, Euler rotation and local scale of several transforms at Start, and
 * puts them back when UseGoalPosition is called.
 */
using UnityEngine;

public class RetainTransform : MonoBehaviour
{

    public Transform[] targetTransforms;
    public Vector3[] targetScales;
    public Vector3[] targetPosition;
    public Vector3[] targetRotationEuler;

    public void Start()
    {
        RetainPositionAndScale();
    }
    public void RetainPositionAndScale()
    {
        // Each of the three value arrays must be at least as long as targetTransforms, or the
        // indexing throws.
        for (int i = 0; i < targetTransforms.Length; i++)
        {
            targetScales[i] = targetTransforms[i].localScale;
            targetPosition[i] = targetTransforms[i].position;
            targetRotationEuler[i] = targetTransforms[i].eulerAngles;
        }
    }

    public void UseGoalPosition()
    {
        for (int i = 0; i < targetTransforms.Length; i++)
        {
            targetTransforms[i].localScale = targetScales[i];
            targetTransforms[i].position = targetPosition[i];
            // Position is restored in world space and scale in local space, the same spaces they
            // were read from.
            targetTransforms[i].eulerAngles = targetRotationEuler[i];

            print(targetTransforms[i].name);
        }
    }
}
