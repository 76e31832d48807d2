/*
 * Lets the player lock the front door once. While the Player is inside this object's trigger, the
 * press-E text shows until the door is locked. E held in a frame plays the lock sound, hides the
 * text and sets isFrontDoorLocked on the shared GlobalHouseChecks, and wasLocked blocks any
 * repeat. Leaving the trigger clears canLock and hides the text.
 */
using UnityEngine;

public class LockFrontDoorScript : MonoBehaviour
{
    bool canLock;
    bool wasLocked;
    bool isEPressed;

    [SerializeField] private GameObject pressEToLockFrontDoorText;
    [SerializeField] private AudioSource doorLockSound;
    [SerializeField] private GlobalHouseChecks globalHouseChecks;

    void Start()
    {
        canLock = false;
        wasLocked = false;
        isEPressed = false;
    }

    void Update()
    {
        isEPressed = Input.GetKey(KeyCode.E);
        if (canLock && !wasLocked)
        {
            if (isEPressed == true)
            {
                Pressed();
            }
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            canLock = true;
            if (wasLocked == false) { pressEToLockFrontDoorText.SetActive(true); }
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if (other.tag == "Player")
        {
            canLock = false;
            pressEToLockFrontDoorText.SetActive(false);
        }
    }

    void Pressed()
    {
        doorLockSound.Play();
        wasLocked = true;
        pressEToLockFrontDoorText.SetActive(false);
        globalHouseChecks.isFrontDoorLocked = true;
    }
}
