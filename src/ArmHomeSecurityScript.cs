/*
 * Lets the player arm the home security once, from inside a trigger volume, by holding E. Entering
 * the trigger shows a prompt and leaving hides it. The first frame with E held while inside swaps
 * the panel from its normal screen to its armed screen and plays a beep. It also sets
 * isSecurityArmed on the shared GlobalHouseChecks object, which CheckForArmHomeSecurity and
 * CheckSecurityTrigger read later.
 */
using UnityEngine;

public class ArmHomeSecurityScript : MonoBehaviour
{
    private bool canArm;
    /// <summary>
    /// Nothing resets this, so arming happens at most once per scene load, and the prompt stays
    /// hidden when the player walks back in.
    /// </summary>
    private bool wasArmed;
    private bool isEPressed;

    [SerializeField] private GameObject pressEToArmHomeSecurityText;
    [SerializeField] private GameObject normalScreen;
    [SerializeField] private GameObject armedScreen;
    [SerializeField] private AudioSource securityArmedBeep;
    [SerializeField] private GlobalHouseChecks globalHouseChecks;

    void Start()
    {
        canArm = false;
        wasArmed = false;
        isEPressed = false;
    }

    void Update()
    {
        // GetKey reports a held key, but Pressed still runs only on the first such frame because
        // it sets wasArmed.
        isEPressed = Input.GetKey(KeyCode.E);

        if(canArm)
        {
            if(wasArmed == false)
            {
                if(isEPressed)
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
            canArm = true;
            if(wasArmed == false)
            {
                pressEToArmHomeSecurityText.SetActive(true);
            }
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if (other.tag == "Player")
        {
            canArm = false;
            pressEToArmHomeSecurityText.SetActive(false);
        }
    }

    void Pressed()
    {
        normalScreen.SetActive(false);
        armedScreen.SetActive(true);
        wasArmed = true;
        securityArmedBeep.Play();
        pressEToArmHomeSecurityText.SetActive(false);

        globalHouseChecks.isSecurityArmed = true;
    }
}
