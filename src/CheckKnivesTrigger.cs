/*
 * Handles the knives check, the third step of the level-3 inspection chain that
 * CheckSecurityTrigger enables. Holding E inside the trigger freezes the player once and branches
 * on areKnivesHidden. Hidden knives record the flag in Level3GlobalChecks and release the player
 * after 3 s. Unhidden knives let the player take one, hiding the knife model and playing a pickup
 * sound. After 3 s the cut-wires trigger is activated, which hands control to CutWiresScript.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class CheckKnivesTrigger : MonoBehaviour
{
    public SUPERCharacter.SUPERCharacterAIO playerController;
    [SerializeField] private Rigidbody playerRigidbody;
    private bool canCheck;
    private bool wasChecked;
    private bool isEPressed;

    [SerializeField] private GameObject pressEToCheckKnives;
    [SerializeField] private GameObject theKnivesAreHidden;
    [SerializeField] private GameObject theKnivesAreNotHidden;
    [SerializeField] private GameObject whiteOut;
    [SerializeField] private GlobalHouseChecks globalHouseChecks;
    [SerializeField] private Level3GlobalChecks level3GlobalChecks;
    /// <summary>
    /// This trigger starts inactive in practice and is switched on only by the not-hidden path.
    /// </summary>
    [SerializeField] private GameObject cutTheWiresTrigger;
    [SerializeField] private GameObject oneKnife;
    [SerializeField] private AudioSource pickUpSound;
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
                pressEToCheckKnives.SetActive(true);
            }
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if (other.tag == "Player")
        {
            canCheck = false;
            pressEToCheckKnives.SetActive(false);
        }
    }

    private void Pressed()
    {
        // The controller is disabled and all position and rotation axes are frozen; the |= two
        // lines down keeps the position freeze in place.
        playerController.enabled = false;
        playerRigidbody.constraints = RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezePositionZ;

        playerRigidbody.constraints |= RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationZ;
        wasChecked = true;


        pressEToCheckKnives.SetActive(false);

        if (globalHouseChecks.areKnivesHidden)
        {
            theKnivesAreHidden.SetActive(true);
            // Only the hidden case writes to Level3GlobalChecks.
            level3GlobalChecks.areKnivesHidden = true;
            Invoke("EndTrigger", 3f);
        }
        else if (globalHouseChecks.areKnivesHidden == false)
        {
            theKnivesAreNotHidden.SetActive(true);
            // The knife model vanishes and the pickup sound plays together, which shows the player
            // taking it before the wires can be cut.
            oneKnife.SetActive(false);
            pickUpSound.Play();
            Invoke("ActivateCutWiresTrigger", 3f);
        }
    }

    private void EndTrigger()
    {
        theKnivesAreHidden.SetActive(false);

        // The first assignment is overwritten, so the player ends with position free and rotation
        // still frozen.
        playerRigidbody.constraints = RigidbodyConstraints.None;
        playerRigidbody.constraints = RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationZ;
        playerController.enabled = true;
    }

    private void ActivateCutWiresTrigger()
    {
        // Assigning only the rotation freezes replaces the earlier position lock, which frees
        // movement without a separate None step.
        playerRigidbody.constraints = RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationZ;
        playerController.enabled = true;
        theKnivesAreNotHidden.SetActive(false);
        // Both paths leave wasChecked true, so the knives can be checked only once.
        cutTheWiresTrigger.SetActive(true);
    }

}
