/*
 * Handles the security panel check, the second step of the level-3 inspection chain that
 * CheckWindowTrigger enables. Holding E inside the trigger freezes the player once and reads
 * isSecurityArmed. When it is armed, the flag is copied to Level3GlobalChecks and, after 3 s, the
 * player is released and the knives trigger is activated. When it is unarmed, the screen whites
 * out after 3 s and the end-of-game scene loads 2 s later.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class CheckSecurityTrigger : MonoBehaviour
{
    public SUPERCharacter.SUPERCharacterAIO playerController;
    [SerializeField] private Rigidbody playerRigidbody;
    private bool canCheck;
    private bool wasChecked;
    private bool isEPressed;

    [SerializeField] private GameObject pressEToCheckSecurityText;
    [SerializeField] private GameObject theSecurityIsArmedText;
    [SerializeField] private GameObject itIsUnarmedText;
    [SerializeField] private GameObject whiteOut;
    [SerializeField] private GlobalHouseChecks globalHouseChecks;
    [SerializeField] private Level3GlobalChecks level3GlobalChecks;
    /// <summary>
    /// This object is activated only on the armed path, which keeps the inspections in their set
    /// order.
    /// </summary>
    [SerializeField] private GameObject checkKnivesTrigger;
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
                pressEToCheckSecurityText.SetActive(true);
            }
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if (other.tag == "Player")
        {
            canCheck = false;
            pressEToCheckSecurityText.SetActive(false);
        }
    }

    private void Pressed()
    {
        // The controller is disabled and all axes are locked, so the player cannot move during the
        // 3 s result text. The |= on the next statement keeps the position freeze.
        playerController.enabled = false;
        playerRigidbody.constraints = RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezePositionZ;

        playerRigidbody.constraints |= RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationZ;
        wasChecked = true;


        pressEToCheckSecurityText.SetActive(false);

        if (globalHouseChecks.isSecurityArmed)
        {
            theSecurityIsArmedText.SetActive(true);
            // Only an armed system is recorded; the unarmed path leaves Level3GlobalChecks
            // untouched.
            level3GlobalChecks.isSecurityArmed = true;
            Invoke("EndTrigger", 3f);
        }
        else if (globalHouseChecks.isSecurityArmed == false)
        {
            itIsUnarmedText.SetActive(true);
            // The controller stays disabled on this path, because the scene is replaced before
            // anything would restore it.
            Invoke("Escape", 3f);
        }
    }

    private void EndTrigger()
    {
        theSecurityIsArmedText.SetActive(false);
        // The next check is enabled before control is returned, so its trigger is live as soon as
        // the player can move.
        checkKnivesTrigger.SetActive(true);
        // The first assignment is overwritten at once, leaving position free and rotation frozen.
        playerRigidbody.constraints = RigidbodyConstraints.None;
        playerRigidbody.constraints = RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationZ;
        playerController.enabled = true;
    }

    private void Escape()
    {
        itIsUnarmedText.SetActive(false);
        whiteOut.SetActive(true);
        Invoke("EndGameScreen", 2f);
    }

    private void EndGameScreen()
    {
        // The scene name must be in the build's scene list, or loading fails.
        SceneManager.LoadScene("End Of Game Screen");
    }
}
