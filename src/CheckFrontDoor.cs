/*
 * Lets the player inspect the front door once with E while inside the trigger. The press freezes
 * the player and shows a result for 3 s. If the door is locked, the result is copied into
 * Level3GlobalChecks and control returns. If it is unlocked, the screen whites out and the
 * end-of-game scene loads 2 s later. ClimbUpStairs activates this trigger.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class CheckFrontDoor : MonoBehaviour
{
    public SUPERCharacter.SUPERCharacterAIO playerController;
    [SerializeField] private Rigidbody playerRigidbody;
    private bool canCheck;
    private bool wasChecked;
    private bool isEPressed;

    [SerializeField] private GameObject pressEToCheckFrontDoorText;
    [SerializeField] private GameObject theDoorIsLockedText;
    [SerializeField] private GameObject itsUnlockedText;
    [SerializeField] private GameObject whiteOut;
    [SerializeField] private GlobalHouseChecks globalHouseChecks;
    [SerializeField] private Level3GlobalChecks level3GlobalChecks;
    // Start is called before the first frame update
    void Start()
    {
        canCheck = false;
        wasChecked = false;
        isEPressed = false;
    }

    // Update is called once per frame
    void Update()
    {
        isEPressed = Input.GetKey(KeyCode.E);

        if (canCheck)
        {
            if (wasChecked == false)
            {
                if (isEPressed)
                {
                    Pressed();
                }
            }
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            canCheck = true;
            if (wasChecked == false)
            {
                pressEToCheckFrontDoorText.SetActive(true);
            }
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if (other.tag == "Player")
        {
            canCheck = false;
            pressEToCheckFrontDoorText.SetActive(false);
        }
    }

    /// <summary>
    /// The player controller is disabled and every position and rotation axis is frozen, which
    /// holds the player still while the result text is on screen.
    /// </summary>
    private void Pressed()
    {
        playerController.enabled = false;
        playerRigidbody.constraints = RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezePositionZ;

        // The |= adds the rotation freezes to the position freezes from the line above. A plain =
        // would drop the position lock.
        playerRigidbody.constraints |= RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationZ;
        wasChecked = true;


        pressEToCheckFrontDoorText.SetActive(false);

        if(globalHouseChecks.isFrontDoorLocked)
        {
            theDoorIsLockedText.SetActive(true);
            // The flag is set only on the locked path, so Level3GlobalChecks never records false
            // from here.
            level3GlobalChecks.isFrontDoorLocked = true;
            // wasChecked stays true after EndTrigger, so the door cannot be checked again and the
            // prompt will not return.
            Invoke("EndTrigger", 3f);
        }
        else if(globalHouseChecks.isFrontDoorLocked == false)
        {
            itsUnlockedText.SetActive(true);
            // This path never re-enables the controller, so the player stays frozen through the 3
            // s text and the 2 s whiteout, 5 s in all, until the scene changes.
            Invoke("Escape", 3f);
        }
    }

    private void EndTrigger()
    {
        theDoorIsLockedText.SetActive(false);

        // The None assignment is overwritten at once. The net effect is free position with all
        // rotation axes still frozen.
        playerRigidbody.constraints = RigidbodyConstraints.None;
        playerRigidbody.constraints = RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationZ;
        playerController.enabled = true;
    }

    private void Escape()
    {
        itsUnlockedText.SetActive(false);
        whiteOut.SetActive(true);
        Invoke("EndGameScreen", 2f);
    }

    private void EndGameScreen()
    {
        // Loading by name only works if a scene named "End Of Game Screen" is in the build's scene
        // list.
        SceneManager.LoadScene("End Of Game Screen");
    }

}
