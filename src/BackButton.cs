/*
 * Restores the main menu by showing the title and the play, credits and quit buttons and hiding
 * the credits text and the back button, the exact reverse of CreditsButton.CreditsButtonFunction.
 */
using UnityEngine;

public class BackButton : MonoBehaviour
{
    [SerializeField] private GameObject title;
    [SerializeField] private GameObject playButton;
    [SerializeField] private GameObject creditsButton;
    [SerializeField] private GameObject quitButton;
    [SerializeField] private GameObject creditsText;
    [SerializeField] private GameObject backButton;
    /// <summary>
    /// This method is public and takes no parameters, so a UI button's click event can call it.
    /// </summary>
    public void BackButtonFunction()
    {
        title.SetActive(true);
        playButton.SetActive(true);
        creditsButton.SetActive(true);
        quitButton.SetActive(true);
        creditsText.SetActive(false);
        backButton.SetActive(false);

    }
}
