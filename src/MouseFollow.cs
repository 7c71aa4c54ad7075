using UnityEngine;

public class MouseFollow : MonoBehaviour
{
    public Transform targetObject;
    private Camera mainCamera;

    private void Start()
    {
        mainCamera = Camera.main;
    }

    /// <summary>
    /// Runs every frame: the object sits at the mouse and turns its right axis toward the target.
    /// </summary>
    private void Update()
    {
        // Convert mouse position from screen space to world space
        Vector3 mouseWorldPosition = mainCamera.ScreenToWorldPoint(Input.mousePosition);
        // Keeps the object on the z = 0 plane regardless of camera distance.
        mouseWorldPosition.z = 0; // Set z-axis position

        // Move the object to the mouse position
        transform.position = mouseWorldPosition;

        // Check if a target object is assigned
        if (targetObject != null)
        {
            // Calculate the direction from the object to the target
            Vector3 directionToTarget = (targetObject.position - transform.position).normalized;

            // Calculate the angle between the right vector and the direction to the target
            float angle = Mathf.Atan2(directionToTarget.y, directionToTarget.x) * Mathf.Rad2Deg;

            // Rotate the object to face the target
            transform.rotation = Quaternion.Euler(new Vector3(0, 0, angle));
        }
    }
}
