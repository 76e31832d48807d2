/*
 * Holds the four house-securing flags that the trigger scripts set.
 */
using UnityEngine;

public class GlobalHouseChecks : MonoBehaviour
{
    public bool isFrontDoorLocked;
    public bool isWindowClosed;
    public bool isSecurityArmed;
    public bool areKnivesHidden;
}
