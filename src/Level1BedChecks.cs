/*
 * Runs the level-1 bedtime. Once the Player is in the bed's trigger, holding E puts it to bed a
 * single time: its controller and body are frozen, the cursor is freed and the first of four
 * prompts shows. The other private methods each show the next prompt or send a failed answer to
 * LevelFailed. LevelFailed opens the bedroom door through DoorScript.FailedOpen and shows the
 * failure prompt.
 */
using UnityEngine;

public class Level1BedChecks : MonoBehaviour
{
    public SUPERCharacter.SUPERCharacterAIO playerController;
    [SerializeField] private Rigidbody playerRigidbody;
    private bool canGoToBed;
    private bool wentToBed;
    private bool isEPressed;

    [SerializeField] private GameObject pressEToGoToBedText;
    [SerializeField] private GameObject didYouLockTheFrontDoorPrompt;
    [SerializeField] private GameObject didYouCloseTheWindowPrompt;
    [SerializeField] private GameObject didYouArmTheSecurityPrompt;
    [SerializeField] private GameObject didYouHideTheKnivesPrompt;
    [SerializeField] private GameObject levelFailedPrompt;
    [SerializeField] private DoorScript doorScript;

    public AudioSource poundingOnDoor;
    public AudioSource tappingOnWindow;
    public AudioSource breakingWindow;
    public AudioSource alarmSound;
    public AudioSource policeSound;
    public AudioSource policeSound2;
    public GameObject wellDonePrompt;

    void Start()
    {
        canGoToBed = false;
        wentToBed = false;
        isEPressed = false;
    }

    void Update()
    {
        isEPressed = Input.GetKey(KeyCode.E);

        if (canGoToBed)
        {
            if (wentToBed == false)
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
            canGoToBed = true;
            // After bedtime, walking back into the trigger sets canGoToBed but shows no text.
            if (wentToBed == false)
            {
                pressEToGoToBedText.SetActive(true);
            }
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if (other.tag == "Player")
        {
            canGoToBed = false;
            pressEToGoToBedText.SetActive(false);
        }
    }

    /// <summary>
    /// wentToBed is set first so that later E presses in the trigger skip this. The disabled
    /// controller and FreezeAll are what the start reads to refuse walking.
    /// </summary>
    private void Pressed()
    {
        wentToBed = true;
        pressEToGoToBedText.SetActive(false);
        playerController.enabled = false;
        playerRigidbody.constraints = RigidbodyConstraints.FreezeAll;
        Cursor.visible = true;
        Cursor.lockState = CursorLockMode.None;
        didYouLockTheFrontDoorPrompt.SetActive(true);
    }

    private void DidYouCloseTheWindowCheck()
    {
        didYouCloseTheWindowPrompt.SetActive(true);
    }

    private void DidYouArmTheHomeSecuritySystem()
    {
        didYouArmTheSecurityPrompt.SetActive(true);
    }

    private void DidYouHideTheKnives()
    {
        didYouHideTheKnivesPrompt.SetActive(true);
    }

    private void LockFrontDoorCheckFailed()
    {
        LevelFailed();
    }

    private void CloseWindowCheckFailed()
    {
        LevelFailed();
    }

    private void ArmedHomeSecurityCheckFailed()
    {
        LevelFailed();
    }

    private void HideTheKnivesFailed()
    {
        LevelFailed();
    }

    /// <summary>
    /// All four failure methods end here, so each failed check gives the same door opening and
    /// prompt.
    /// </summary>
    private void LevelFailed()
    {
        doorScript.FailedOpen();
        levelFailedPrompt.SetActive(true);
    }

    private void EndTheLevel()
    {
        Cursor.visible = true;
        Cursor.lockState = CursorLockMode.None;
    }
}
