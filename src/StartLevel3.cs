/*
 * Runs the timed intro to level three as a chain of Invoke calls. Level3Intro shows a blackout
 * with intro text and sound, clears the bed flag on level2BedChecks and disables the player
 * controller. Five seconds later StopLevel3Intro moves the player and camera to the basement
 * markers, swaps the lighting, starts the music and schedules two dialogue lines. HideLines
 * finally turns the controller back on, so the player stays frozen for about 12 seconds in all.
 */
using SUPERCharacter;
using UnityEngine;
using UnityEngine.UI;

public class StartLevel3 : MonoBehaviour
{
    public SUPERCharacterAIO playerController;
    [SerializeField] private GameObject Player;
    [SerializeField] private GameObject playerMainCamera;
    [SerializeField] private GameObject playerBasementStartPosition;
    [SerializeField] private GameObject cameraBasementStartPosition;
    public Rigidbody playerRigidbody;
    [SerializeField] private AudioSource situationStartSound;
    [SerializeField] private GameObject canvasBlackout;
    [SerializeField] private GameObject situation3Text;
    [SerializeField] private GameObject subjectCText;
    [SerializeField] private GameObject wellDone2Prompt;
    [SerializeField] private GameObject goToBedText;
    [SerializeField] private GameObject bonusFlashingText;
    [SerializeField] private Level2BedChecks level2BedChecks;
    [SerializeField] private GameObject huhWhereAmIText;
    [SerializeField] private GameObject howDidIGetHereText;
    [SerializeField] private GameObject basementLight;
    [SerializeField] private GameObject normallyOnLights;
    [SerializeField] private GameObject bedRoomLight;
    [SerializeField] private GameObject dimLights;
    public AudioSource basementMusic;

    public void Level3Intro()
    {
        Cursor.visible = false;
        Cursor.lockState = CursorLockMode.Locked;
        wellDone2Prompt.SetActive(false);
        canvasBlackout.SetActive(true);
        situation3Text.SetActive(true);
        subjectCText.SetActive(true);
        situationStartSound.Play();
        // Clearing this flag on the other component means a later bed check must see the player
        // get into bed again.
        level2BedChecks.gotInBed = false;
        {
            playerController.enabled = false;
            playerRigidbody.constraints = RigidbodyConstraints.None;
            // This assignment overwrites the previous one, so rotation ends up frozen while
            // position stays free.
            playerRigidbody.constraints = RigidbodyConstraints.FreezeRotation;
                
        }
        // Invoke finds each step by its method name string, so renaming any step breaks the chain
        // without a compile error.
        Invoke("StopLevel3Intro", 5);
    }

    private void StopLevel3Intro()
    {
        // The controller is still disabled at this point, so the move to the basement marker is
        // not overridden by player input.
        Player.transform.position = playerBasementStartPosition.transform.position;
        Player.transform.rotation = playerBasementStartPosition.transform.rotation;
        playerMainCamera.transform.position = cameraBasementStartPosition.transform.position;
        playerMainCamera.transform.rotation = cameraBasementStartPosition.transform.rotation;
        basementLight.SetActive(true);
        // The text toggles below run in the same frame, so this call can be placed anywhere in the
        // method. For example, line one appears at 6 seconds, line two at 9 and control returns at
        // 12.
        Invoke("Level3Line1", 1);
        goToBedText.SetActive(true);
        bonusFlashingText.SetActive(true);
        canvasBlackout.SetActive(false);
        situation3Text.SetActive(false);
        subjectCText.SetActive(false);
        situationStartSound.Stop();
        normallyOnLights.SetActive(false);
        bedRoomLight.SetActive(false);
        dimLights.SetActive(true);
        basementMusic.Play();
            }

    private void Level3Line1()
    {
        huhWhereAmIText.SetActive(true);
        Invoke("Level3Line2",3);
    }

    private void Level3Line2()
    {
        huhWhereAmIText.SetActive(false);
        howDidIGetHereText.SetActive(true);
        Invoke("HideLines",3);
    }

    private void HideLines()
    {
        howDidIGetHereText.SetActive(false);
        // This is the only place where the controller is re-enabled after Level3Intro turned it
        // off.
        playerController.enabled = true;
    }

        
}
