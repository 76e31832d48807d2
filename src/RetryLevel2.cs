/*
 * Loads the Situation2Start scene whenever LoadLevel2 is called.
 */
using UnityEngine.SceneManagement;
using UnityEngine;

public class RetryLevel2 : MonoBehaviour
{
    public void LoadLevel2()
    {
        SceneManager.LoadScene("Situation2Start");
    }
    
}
