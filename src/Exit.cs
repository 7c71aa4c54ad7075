/*
 * Quits the running application; Unity ignores this call inside the Editor.
 */
using UnityEngine;

public class Exit : MonoBehaviour
{
    public void QuitGame()
    {
        Application.Quit();
    }
}
