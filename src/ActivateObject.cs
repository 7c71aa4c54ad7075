/*
 * Flips a referenced GameObject between active and inactive on each call, logging the new state,
 * or logs a warning when nothing is assigned.
 */
using UnityEngine;

public class ActivateObject : MonoBehaviour
{

    public GameObject targetObject;

    public void ToggleObjectActive()
    {
        if (targetObject != null)
        {
            // Toggle the active state of the target object
            targetObject.SetActive(!targetObject.activeSelf);
            Debug.Log("Toggled " + targetObject.name + " to " + targetObject.activeSelf);
        }
        else
        {
            Debug.LogWarning("Target object is not assigned.");
        }
    }


}
