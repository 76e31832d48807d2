/*
 * Resolves the knives prompt, the last one in the chain. Unhidden knives schedule
 * HideTheKnivesFailed after 3 s. Hidden knives start a timed sequence: the police siren at 1 s,
 * the level end at 7 s, then the second police sound at 10 s, which stops the siren and the alarm,
 * then the well-done prompt at 15 s.
 */
using UnityEngine;

public class CheckForHideKnives : MonoBehaviour
{
    public GlobalHouseChecks globalHouseChecks;
    public Level1BedChecks level1BedChecks;

    [SerializeField] private GameObject didYouHideTheKnivesPrompt;

    public void CheckIfKnivesWereHidden()
    {
        if(globalHouseChecks.areKnivesHidden == false)
        {
            didYouHideTheKnivesPrompt.SetActive(false);
            level1BedChecks.Invoke("HideTheKnivesFailed", 3f);
        }
        else if(globalHouseChecks.areKnivesHidden == true)
        {
            didYouHideTheKnivesPrompt.SetActive(false);
            Invoke("PoliceSound", 1f);
            // EndTheLevel is scheduled on its own clock, so it fires at 7 s and does not wait for
            // the police and well-done steps that follow.
            level1BedChecks.Invoke("EndTheLevel", 7f);
        }
    }

    public void PoliceSound()
    {
        level1BedChecks.policeSound.Play();
        Invoke("PoliceSound2", 9f);
    }

    public void PoliceSound2()
    {
        level1BedChecks.policeSound2.Play();
        level1BedChecks.policeSound.Stop();
        // The alarm is stopped here, so it can also be cutting off the alarm that
        // CheckForArmHomeSecurity started.
        level1BedChecks.alarmSound.Stop();
        Invoke("WellDone", 5f);
    }

    public void WellDone()
    {
        level1BedChecks.wellDonePrompt.SetActive(true);
    }
}
