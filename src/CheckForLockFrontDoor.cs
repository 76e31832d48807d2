/*
 * Resolves the lock-front-door prompt. Both branches hide the prompt. An unlocked door schedules
 * LockFrontDoorCheckFailed after 3 s. A locked door plays pounding at 1 s and raises the
 * close-window prompt at 7 s.
 */
using UnityEngine;

public class CheckForLockFrontDoor : MonoBehaviour
{
    public GlobalHouseChecks globalHouseChecks;
    public Level1BedChecks level1BedChecks;

    [SerializeField] private GameObject didYouLockTheFrontDoorPrompt;

    public void CheckIfFrontDoorWasLocked()
    {
        if(globalHouseChecks.isFrontDoorLocked == false)
        {
            didYouLockTheFrontDoorPrompt.SetActive(false);
            level1BedChecks.Invoke("LockFrontDoorCheckFailed", 3f);
        }
        else if(globalHouseChecks.isFrontDoorLocked == true)
        {
            didYouLockTheFrontDoorPrompt.SetActive(false);
            Invoke("PoundingOnDoorSound", 1f);
            // The scheduled method name includes "Check", unlike the other prompt names, and it
            // must match Level1BedChecks exactly or nothing will run.
            level1BedChecks.Invoke("DidYouCloseTheWindowCheck", 7f);
        }
    }

    public void PoundingOnDoorSound()
    {
        level1BedChecks.poundingOnDoor.Play();
    }
}
