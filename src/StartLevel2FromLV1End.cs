/*
 * Loads the Situation2Start scene whenever LoadLevel2Intro is called.
 */
using UnityEngine.SceneManagement;
using UnityEngine;

public class StartLevel2FromLV1End : MonoBehaviour
{
    public void LoadLevel2Intro()
    {
        SceneManager.LoadScene("Situation2Start");    
    }
}
