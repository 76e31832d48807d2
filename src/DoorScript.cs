/*
 * Toggles a door's animation when the player presses E inside its trigger, showing a prompt while
 * the player is inside. Each press flips opened and passes it to the animator's "Opened"
 * parameter. FailedOpen is a separate public entry that sets "Opened 2" and plays a slower sound.
 * ClimbUpStairs disables this component to stop E from working.
 */
using UnityEngine;

public class DoorScript : MonoBehaviour
{
    /// <summary>
    /// This flag is public, so other scripts can read it or overwrite it.
    /// </summary>
    public bool opened;
    public bool canOpen;
    private bool isEPressed;
    [SerializeField] public Animator anim;
    [SerializeField] private GameObject pressEToUseText;
    [SerializeField] AudioSource doorOpenFast;
    [SerializeField] AudioSource doorOpenSlowly;

    void Start()
    {
        opened = false;
        canOpen = false;
    }

    void Update()
    {
        if (canOpen)
        {
            // GetKeyDown fires only on the frame the key goes down, so holding E toggles the door
            // once per press, unlike the GetKey checks in the other scripts.
            if (Input.GetKeyDown(KeyCode.E))
            {
                Pressed();
            }
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            canOpen = true;
            pressEToUseText.SetActive(true);
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if (other.tag == "Player")
        {
            canOpen = false;
            pressEToUseText.SetActive(false);
        }
    }

    void Pressed()
    {
        opened = !opened;
        anim.SetBool("Opened", opened);
        // The fast sound plays on every toggle, for closing as well as opening.
        doorOpenFast.Play();
    }

    public void FailedOpen()
    {
        // Nothing in this component sets "Opened 2" back to false.
        anim.SetBool("Opened 2", true);
        doorOpenSlowly.Play();
    }
}
