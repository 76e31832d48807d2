/*
 * Passes a parameterless public call, usable from a UI event, on to
 * Level2BedChecks.AreYouSureCheckDelay.
 */
using UnityEngine;

public class CheckIfHouseIsSecure : MonoBehaviour
{
    public Level2BedChecks Level2BedChecks;

    public void CheckIfTheHouseIsSecure()
    {
        Level2BedChecks.AreYouSureCheckDelay();
    }
}
