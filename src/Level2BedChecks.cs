/*
 * Runs the level-2 bedtime. Holding E inside the bed's trigger gets the Player into bed once,
 * freezing it, freeing the cursor and showing the first prompt. Each public Delay method hides the
 * current prompt and, one second later through Invoke, shows the next.
 */
using UnityEngine;

public class Level2BedChecks : MonoBehaviour
{
    public SUPERCharacter.SUPERCharacterAIO playerController;
    [SerializeField] private Rigidbody playerRigidbody;
    public bool gotInBed;
    private bool canGetInBed;
    private bool isEPressed;

    [SerializeField] private GameObject pressEToGoToBedText;
    [SerializeField] private GameObject isTheHouseSecurePrompt;
    [SerializeField] private GameObject areYouSurePrompt;
    [SerializeField] private GameObject wellDone2Prompt;

    void Start()
    {
        gotInBed = false;
        canGetInBed = false;
        isEPressed = false;
    }

    void Update()
    {
        isEPressed = Input.GetKey(KeyCode.E);

        if (canGetInBed)
        {
            if (gotInBed == false)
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
            canGetInBed = true;
            if (gotInBed == false)
            {
                pressEToGoToBedText.SetActive(true);
            }
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if (other.tag == "Player")
        {
            canGetInBed = false;
            pressEToGoToBedText.SetActive(false);
        }
    }

    private void Pressed()
    {
        // gotInBed is public and set first, so a second E press in the trigger does nothing.
        gotInBed = true;
        pressEToGoToBedText.SetActive(false);
        playerController.enabled = false;
        playerRigidbody.constraints = RigidbodyConstraints.FreezeAll;
        Cursor.visible = true;
        Cursor.lockState = CursorLockMode.None;
        isTheHouseSecurePrompt.SetActive(true);
    }

    public void AreYouSureCheckDelay()
    {
        isTheHouseSecurePrompt.SetActive(false);
        // Invoke finds the method by this string, so renaming AreYouSureCheck without changing the
        // string leaves the next prompt unshown.
        Invoke("AreYouSureCheck", 1f);
    }

    private void AreYouSureCheck()
    {
        areYouSurePrompt.SetActive(true);
    }

    public void WellDone2PopUpDelay()
    {
        areYouSurePrompt.SetActive(false);
        // The same one-second pattern as above, for the last prompt.
        Invoke("WellDone2PopUp", 1f);
    }

    private void WellDone2PopUp()
    {
        wellDone2Prompt.SetActive(true);
    }
}
