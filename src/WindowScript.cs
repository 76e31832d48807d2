/*
 * Lets the player close a window once. Entering the trigger as the Player-tagged object arms the
 * window and shows a prompt if it is still open, and leaving the trigger disarms it. Pressing E
 * while armed plays a sound, sets the Animator's Closed bool, hides the prompt and marks the
 * window closed on globalHouseChecks.
 */
using UnityEngine;
using UnityEngine.UI;

public class WindowScript : MonoBehaviour
{
    bool canClose;
    bool wasClosed;
    bool isEPressed;

    [SerializeField] Animator anim;
    [SerializeField] private GameObject pressEToCloseWindowText;
    [SerializeField] private AudioSource windowCloseSound;
    [SerializeField] private GlobalHouseChecks globalHouseChecks;
    // Start is called before the first frame update
    void Start()
    {
        canClose = false;
        wasClosed = false;
        isEPressed = false;

    }

    // Update is called once per frame
    void Update()
    {
        // GetKey stays true on every frame the key is held, but wasClosed ensures Pressed runs
        // only once.
        isEPressed = Input.GetKey(KeyCode.E);
        if (canClose && !wasClosed)
        {
            if (isEPressed == true)
            {
                Pressed();
            }
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            canClose = true;
            // This keeps the prompt from reappearing after the window is already closed.
            if (wasClosed == false) { pressEToCloseWindowText.SetActive(true); }
        }
    }
    private void OnTriggerExit(Collider other)
    {
        if (other.tag == "Player")
        {
            canClose = false;
            // The prompt is hidden on exit whether or not the window has been closed.
            pressEToCloseWindowText.SetActive(false);
        }
    }
    void Pressed()
    {
        windowCloseSound.Play();
        anim.SetBool("Closed", true);
        // Setting this flag disables both the prompt and any further presses for the rest of the
        // scene.
        wasClosed = true;
        pressEToCloseWindowText.SetActive(false);
        globalHouseChecks.isWindowClosed = true;
    }


}
