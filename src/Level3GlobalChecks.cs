/*
 * Holds four flags like GlobalHouseChecks, kept in a separate component.
 */
using UnityEngine;

public class Level3GlobalChecks : MonoBehaviour
{
    public bool isFrontDoorLocked;
    public bool isWindowClosed;
    public bool isSecurityArmed;
    public bool areKnivesHidden;
}
