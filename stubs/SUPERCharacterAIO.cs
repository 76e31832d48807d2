// Stand-in for the SUPER Character controller asset, not a rebuild of it: the player's controller,
// which the game's scripts only switch on and off (the start lets the player walk only while it is on).
namespace SUPERCharacter
{
    public class SUPERCharacterAIO : UnityEngine.MonoBehaviour
    {
    }
}
