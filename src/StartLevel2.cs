/*
 * When the scene starts, hides and locks the cursor, then loads the Level2 scene five seconds
 * later.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using SUPERCharacter;

public class StartLevel2 : MonoBehaviour
{
    private void Start()
    {
        Cursor.visible = false;
        Cursor.lockState = CursorLockMode.Locked;
        Invoke("LoadLevel2", 5);
    }

    private void LoadLevel2()
    {
        SceneManager.LoadScene("Level2");
    }
}
