/*
 * Shows the credits by hiding the title and the play, credits and quit buttons and showing the
 * credits text and back button. BackButton.BackButtonFunction reverses it.
 */
using UnityEngine;

public class CreditsButton : MonoBehaviour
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
    public void CreditsButtonFunction()
    {
        title.SetActive(false);
        playButton.SetActive(false);
        creditsButton.SetActive(false);
        quitButton.SetActive(false);
        creditsText.SetActive(true);
        backButton.SetActive(true);
    }
}
