/*
 * Resolves the security prompt once it is answered. Either branch hides the prompt first. If
 * security is unarmed, ArmedHomeSecurityCheckFailed runs on level1BedChecks after 3 s. If it is
 * armed, the window breaks at 1 s, the alarm starts at 2 s and the knives prompt follows at 7 s.
 */
using UnityEngine;

public class CheckForArmHomeSecurity : MonoBehaviour
{
    public GlobalHouseChecks globalHouseChecks;
    public Level1BedChecks level1BedChecks;

    [SerializeField] private GameObject didYouArmTheSecurityPrompt;

    public void CheckIfSecurityWasArmed()
    {
        if(globalHouseChecks.isSecurityArmed == false)
        {
            didYouArmTheSecurityPrompt.SetActive(false);
            // Invoke on another component schedules the named method on that object, so the name
            // must match a method on Level1BedChecks.
            level1BedChecks.Invoke("ArmedHomeSecurityCheckFailed", 3f);
        }
        else if(globalHouseChecks.isSecurityArmed == true)
        {
            didYouArmTheSecurityPrompt.SetActive(false);
            Invoke("WindowBreakingSound", 1f);
            level1BedChecks.Invoke("DidYouHideTheKnives", 7f);
        }
    }

    public void WindowBreakingSound()
    {
        level1BedChecks.breakingWindow.Play();
        // Chained delay, so the alarm starts 1 s after the glass breaks, 2 s after the check.
        Invoke("AlarmSound", 1f);
    }

    public void AlarmSound()
    {
        level1BedChecks.alarmSound.Play();
    }
}
