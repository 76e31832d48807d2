/*
 * Lets the player hide the knives once. While the Player is inside this object's trigger, the
 * press-E text shows until the knives are hidden. E held in a frame plays the sound, hides the
 * text and sets areKnivesHidden on the shared GlobalHouseChecks, after which wasHidden blocks any
 * repeat. Leaving the trigger clears canHide and hides the text.
 */
using UnityEngine;

public class HideKnivesScript : MonoBehaviour
{
    bool canHide;
    bool wasHidden;
    bool isEPressed;

    [SerializeField] private GameObject pressEToHideKnivesText;
    [SerializeField] private AudioSource hideKnivesSound;
    [SerializeField] private GlobalHouseChecks globalHouseChecks;

    void Start()
    {
        canHide = false;
        wasHidden = false;
        isEPressed = false;
    }

    void Update()
    {
        isEPressed = Input.GetKey(KeyCode.E);
        if (canHide && !wasHidden)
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
            canHide = true;
            if (wasHidden == false) { pressEToHideKnivesText.SetActive(true); }
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if (other.tag == "Player")
        {
            canHide = false;
            pressEToHideKnivesText.SetActive(false);
        }
    }

    void Pressed()
    {
        hideKnivesSound.Play();
        wasHidden = true;
        pressEToHideKnivesText.SetActive(false);
        globalHouseChecks.areKnivesHidden = true;
    }
}
