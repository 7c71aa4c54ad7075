/*
 * Loads the scene named in sceneToLoad, replacing the current scene.
 */
using UnityEngine.SceneManagement;
using UnityEngine;

public class SceneChanger : MonoBehaviour
{
    public string sceneToLoad;

    public void ChangeScene() {
        SceneManager.LoadScene(sceneToLoad);
    }
}
