/*
 * When the scene starts, hides and locks the cursor, then loads the Level1 scene five seconds
 * later.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class StartLevel1 : MonoBehaviour
{
    private void Start()
    {
        Cursor.visible = false;
        Cursor.lockState = CursorLockMode.Locked;
        // Invoke finds the method by its name string, so renaming LoadLevel1 would break this
        // call.
        Invoke("LoadLevel1", 5);
    }

    private void LoadLevel1()
    {
        SceneManager.LoadScene("Level1");
    }
}
