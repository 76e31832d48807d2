/*
 * Moves the player upstairs once with E from a trigger, behind a blackout. The press freezes the
 * player, plays a climbing sound and teleports the player and camera to marker transforms. Two
 * seconds later the blackout lifts, a message shows and the scene is rearranged: the earlier task
 * triggers are turned off, the front door and window check triggers are turned on, and the door
 * script, bedroom door trigger and basement light are disabled. Three seconds after that, control
 * returns.
 */
using UnityEngine;

public class ClimbUpStairs : MonoBehaviour
{
    public SUPERCharacter.SUPERCharacterAIO playerController;

    /// <summary>
    /// These marker objects supply only their position and rotation, which are copied onto the
    /// player and the camera.
    /// </summary>
    [SerializeField] private GameObject Player;
    [SerializeField] private GameObject playerMainCamera;
    [SerializeField] private GameObject playerUpStairsStartPosition;
    [SerializeField] private GameObject cameraUpstairsStartPosition;
    public Rigidbody playerRigidbody;
    [SerializeField] private AudioSource climbingSound;
    [SerializeField] private GameObject canvasBlackout;
    [SerializeField] private GameObject lockFrontDoorTrigger;
    [SerializeField] private GameObject closeWindowTrigger;
    [SerializeField] private GameObject armHomeSecurtyTrigger;
    [SerializeField] private GameObject hideKnivesTrigger;
    [SerializeField] private GameObject checkFrontDoorTrigger;
    [SerializeField] private GameObject checkWindowTrigger;
    /// <summary>
    /// Start does not set canPress or wasPressed, so they rely on the C# default of false for bool
    /// fields.
    /// </summary>
    private bool canPress;
    private bool isEPressed;
    private bool wasPressed;

    [SerializeField] private GameObject pressEToClimbUp;

    // Start is called before the first frame update
    void Start()
    {
        isEPressed = false;
    }

    // Update is called once per frame
    void Update()
    {
        isEPressed = Input.GetKey(KeyCode.E);

        if (canPress)
        {
            if (wasPressed == false)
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
            canPress = true;
            if (wasPressed == false)
            {
                pressEToClimbUp.SetActive(true);
            }
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if (other.tag == "Player")
        {
            canPress = false;
            pressEToClimbUp.SetActive(false);
        }
    }

    private void Pressed()
    {
        wasPressed = true;
        pressEToClimbUp.SetActive(false);
        // The blackout goes up in the same frame as the teleport below, so the player never sees
        // the jump.
        canvasBlackout.SetActive(true);
        climbingSound.Play();
        playerController.enabled = false;
        playerRigidbody.constraints = RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezePositionZ;

        playerRigidbody.constraints |= RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationZ;

        // The player's Transform is written directly while its Rigidbody is fully frozen and its
        // controller is off.
        Player.transform.position = playerUpStairsStartPosition.transform.position;
        Player.transform.rotation = playerUpStairsStartPosition.transform.rotation;
        // The camera is placed separately from the player, so its marker sets its own pose and is
        // not derived from the player's.
        playerMainCamera.transform.position = cameraUpstairsStartPosition.transform.position;
        playerMainCamera.transform.rotation = cameraUpstairsStartPosition.transform.rotation;
        // The 2 s delay covers the climb behind the blackout before BeginUpStairs lifts it.
        Invoke("BeginUpStairs", 2f);
    }

    public DoorScript doorScript;
    public GameObject bedRoomDoorTrigger;
    public GameObject basementLight;
    [SerializeField] private GameObject iNeedToFindAWayOutText;


    private void BeginUpStairs()
    {
        canvasBlackout.SetActive(false);
        iNeedToFindAWayOutText.SetActive(true);
        // EnablePlayer is scheduled 3 s after the blackout lifts, 5 s after the press, and the
        // player stays frozen while the message shows.
        Invoke("EnablePlayer", 3f);

        lockFrontDoorTrigger.SetActive(false);
        closeWindowTrigger.SetActive(false);
        armHomeSecurtyTrigger.SetActive(false);
        hideKnivesTrigger.SetActive(false);
        // Only the front door and window checks start the next phase; CheckWindowTrigger then
        // enables the later security and knives checks one at a time.
        checkFrontDoorTrigger.SetActive(true);
        checkWindowTrigger.SetActive(true);
        // Disabling the component stops its Update, so E no longer toggles that door. Its trigger
        // callbacks are still invoked while disabled, so its prompt can still show.
        doorScript.enabled = false;
        bedRoomDoorTrigger.SetActive(false);
        basementLight.SetActive(false);

    }

    private void EnablePlayer()
    {
        iNeedToFindAWayOutText.SetActive(false);
        playerController.enabled = true;
        // The first assignment is overwritten, which leaves position free and rotation frozen, the
        // same end state the check scripts restore.
        playerRigidbody.constraints = RigidbodyConstraints.None;
        playerRigidbody.constraints = RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationZ;
    }
}
