/*
 * Ends the knives-not-hidden path. CheckKnivesTrigger activates this trigger, and holding E inside
 * it cuts the wires once. The press freezes the player, plays a cut sound, swaps the intact wire
 * model for the cut one and shows a message. After 3 s the screen whites out, and after 2 more
 * seconds the end-of-game scene loads. The player is never unfrozen here, because the scene change
 * ends the sequence.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class CutWiresScript : MonoBehaviour
{
    public SUPERCharacter.SUPERCharacterAIO playerController;
    [SerializeField] private Rigidbody playerRigidbody;
    private bool canCheck;
    private bool wasChecked;
    private bool isEPressed;
    [SerializeField] private GameObject pressEToCutWires;
    [SerializeField] private GameObject nowICanEscapeOutOfTheWindowText;
    [SerializeField] private GameObject whiteOut;
    [SerializeField] private GameObject normalWires;
    [SerializeField] private GameObject cutWires;
    [SerializeField] private AudioSource cutSound;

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
                pressEToCutWires.SetActive(true);
            }
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if (other.tag == "Player")
        {
            canCheck = false;
            pressEToCutWires.SetActive(false);
        }
    }

    private void Pressed()
    {
        // The controller is disabled and every axis is frozen, with the rotation freeze added to
        // the position freeze by |= below.
        playerController.enabled = false;
        playerRigidbody.constraints = RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezePositionZ;

        playerRigidbody.constraints |= RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationZ;
        // Setting this first stops later frames with E held from repeating the cut.
        wasChecked = true;


        pressEToCutWires.SetActive(false);
        cutSound.Play();
        // The two wire models are swapped by toggling their active state, so only one is visible
        // at a time.
        normalWires.SetActive(false);
        cutWires.SetActive(true);
        nowICanEscapeOutOfTheWindowText.SetActive(true);
        // In total the scene loads 5 s after the press: 3 s of text, then a 2 s whiteout.
        Invoke("Escape", 3f);
    }

    private void Escape()
    {
        nowICanEscapeOutOfTheWindowText.SetActive(false);
        whiteOut.SetActive(true);
        Invoke("EndGameScreen", 2f);
    }

    private void EndGameScreen()
    {
        SceneManager.LoadScene("End Of Game Screen");
    }
}
