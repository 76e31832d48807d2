/*
 * Loads the Situation1Start scene whenever LoadLevel1 is called.
 */
using UnityEngine.SceneManagement;
using UnityEngine;

public class RestartLevel1 : MonoBehaviour
{
  public void LoadLevel1()
    {
        SceneManager.LoadScene("Situation1Start");    
    }
}
