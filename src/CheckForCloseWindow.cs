/*
 * Resolves the close-window prompt. Both branches hide the prompt. An open window schedules
 * CloseWindowCheckFailed on level1BedChecks after 3 s. A closed window plays tapping on the glass
 * at 1 s and raises the security prompt at 7 s.
 */
using UnityEngine;

public class CheckForCloseWindow : MonoBehaviour
{
    public GlobalHouseChecks globalHouseChecks;
    public Level1BedChecks level1BedChecks;

    [SerializeField] private GameObject didYouCloseTheWindowPrompt;

    public void CheckIfWindowWasClosed()
    {
        if(globalHouseChecks.isWindowClosed == false)
        {
            didYouCloseTheWindowPrompt.SetActive(false);
            level1BedChecks.Invoke("CloseWindowCheckFailed", 3f);
        }
        else if(globalHouseChecks.isWindowClosed == true)
        {
            didYouCloseTheWindowPrompt.SetActive(false);
            Invoke("WindowTappingSound", 1f);
            // This is the next prompt in the chain, and the tapping sound at 1 s plays before it.
            level1BedChecks.Invoke("DidYouArmTheHomeSecuritySystem", 7f);
        }
    }

    public void WindowTappingSound()
    {
        level1BedChecks.tappingOnWindow.Play();
    }
}
