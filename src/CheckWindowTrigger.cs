/*
 * Handles the window check, the first step of the level-3 inspection chain that ClimbUpStairs
 * enables. Holding E in the trigger freezes the player once and reads isWindowClosed. A closed
 * window is recorded in Level3GlobalChecks, and after 3 s the player is released and the security
 * check trigger is activated. An open window whites out the screen after 3 s and loads the
 * end-of-game scene 2 s after that.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class CheckWindowTrigger : MonoBehaviour
{
    public SUPERCharacter.SUPERCharacterAIO playerController;
    [SerializeField] private Rigidbody playerRigidbody;
    private bool canCheck;
    private bool wasChecked;
    private bool isEPressed;

    [SerializeField] private GameObject pressEToCheckWindowText;
    [SerializeField] private GameObject theWindowIsClosedText;
    [SerializeField] private GameObject itsOpenText;
    [SerializeField] private GameObject whiteOut;
    [SerializeField] private GlobalHouseChecks globalHouseChecks;
    [SerializeField] private Level3GlobalChecks level3GlobalChecks;
    /// <summary>
    /// This object is activated only when the window was closed, so the security check is reachable
    /// only after a closed window.
    /// </summary>
    [SerializeField] private GameObject checkSecurityTrigger;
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
                pressEToCheckWindowText.SetActive(true);
            }
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if (other.tag == "Player")
        {
            canCheck = false;
            pressEToCheckWindowText.SetActive(false);
        }
    }

    private void Pressed()
    {
        // The controller is disabled and every axis is frozen, holding the player in place while
        // the result is shown. The |= keeps the position freeze set just before it.
        playerController.enabled = false;
        playerRigidbody.constraints = RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezePositionZ;

        playerRigidbody.constraints |= RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationZ;
        // This flag is set before the branch, so E held on later frames cannot run Pressed again.
        wasChecked = true;


        pressEToCheckWindowText.SetActive(false);

        if (globalHouseChecks.isWindowClosed)
        {
            theWindowIsClosedText.SetActive(true);
            // Only a closed window is recorded here.
            level3GlobalChecks.isWindowClosed = true;
            Invoke("EndTrigger", 3f);
        }
        else if (globalHouseChecks.isWindowClosed == false)
        {
            itsOpenText.SetActive(true);
            // The player is never unfrozen on this path; the scene load that follows ends the
            // level.
            Invoke("Escape", 3f);
        }
    }

    private void EndTrigger()
    {
        theWindowIsClosedText.SetActive(false);
        // The next trigger is turned on before the player is released.
        checkSecurityTrigger.SetActive(true);
        // Writing None is overwritten by the next line, so the result is free position with locked
        // rotation.
        playerRigidbody.constraints = RigidbodyConstraints.None;
        playerRigidbody.constraints = RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationZ;
        playerController.enabled = true;
    }

    private void Escape()
    {
        itsOpenText.SetActive(false);
        whiteOut.SetActive(true);
        Invoke("EndGameScreen", 2f);
    }

    private void EndGameScreen()
    {
        SceneManager.LoadScene("End Of Game Screen");
    }
}
