// The start: does the engine's part. Lays out each scene with the game's scripts as the scene files
// would, fills their fields as the inspector would, reads moves from standard input, runs the frames
// and prints what the screen and speakers would show.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using SUPERCharacter;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// Names that Add builds inactive, on top of any name containing Text or Prompt or starting
    /// with pressE. A name must match exactly, so a misspelt entry leaves its object shown.
    /// </summary>
    private static readonly string[] hiddenAtStart = ("theKnivesAreHidden theKnivesAreNotHidden armedScreen cutWires dimLights "
        + "basementLight backButton whiteOut canvasBlackout checkFrontDoorTrigger checkWindowTrigger "
        + "checkSecurityTrigger checkKnivesTrigger cutTheWiresTrigger").Split(' ');

    /// <summary>
    /// Each action only builds a scene's objects. Play wraps every one so that Fill runs after it,
    /// when all of that scene's objects exist to be found.
    /// </summary>
    private static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>
    {
        ["Main Menu"] = () =>
        {
            Button<PlayButton>("playButton", script => script.LoadLevel1());
            Button<CreditsButton>("creditsButton", script => script.CreditsButtonFunction());
            Button<BackButton>("backButton", script => script.BackButtonFunction());
        },
        ["Situation1Start"] = () => Add("intro", typeof(StartLevel1)),
        ["Situation2Start"] = () => Add("intro", typeof(StartLevel2)),
        ["Level1"] = () =>
        {
            House();
            // The bed needs a Collider because the walk move only targets shown objects that have
            // one. Fill gives this script the Player's Rigidbody and the bedroom door's
            // DoorScript. No object is named playerRigidbody and the bed has no Rigidbody, but the
            // scene holds exactly one, so the single-component rule picks it.
            Add("bed", typeof(Level1BedChecks), typeof(Collider));
            Button<CheckForLockFrontDoor>("didYouLockTheFrontDoorPrompt", script => script.CheckIfFrontDoorWasLocked());
            Button<CheckForCloseWindow>("didYouCloseTheWindowPrompt", script => script.CheckIfWindowWasClosed());
            Button<CheckForArmHomeSecurity>("didYouArmTheSecurityPrompt", script => script.CheckIfSecurityWasArmed());
            Button<CheckForHideKnives>("didYouHideTheKnivesPrompt", script => script.CheckIfKnivesWereHidden());
            Button<StartLevel2FromLV1End>("wellDonePrompt", script => script.LoadLevel2Intro());
            Button<RestartLevel1>("levelFailedPrompt", script => script.LoadLevel1());
        },
        ["Level2"] = () =>
        {
            House();
            Add("bed", typeof(Level2BedChecks), typeof(Collider));
            Button<CheckIfHouseIsSecure>("isTheHouseSecurePrompt", script => script.CheckIfTheHouseIsSecure());
            Button<WellDone2>("areYouSurePrompt", script => script.WellDone2PopUp());
            Button<StartLevel3>("wellDone2Prompt", script => script.Level3Intro());
            Add("level3GlobalChecks", typeof(Level3GlobalChecks));
            Add("stairs", typeof(ClimbUpStairs), typeof(Collider));
            Add("checkFrontDoorTrigger", typeof(CheckFrontDoor), typeof(Collider));
            Add("checkWindowTrigger", typeof(CheckWindowTrigger), typeof(Collider));
            Add("checkSecurityTrigger", typeof(CheckSecurityTrigger), typeof(Collider));
            Add("checkKnivesTrigger", typeof(CheckKnivesTrigger), typeof(Collider));
            Add("cutTheWiresTrigger", typeof(CutWiresScript), typeof(Collider));
        },
        ["End Of Game Screen"] = () => Button<RetryLevel2>("retryButton", script => script.LoadLevel2()),
    };

    public static void Main()
    {
        Play(Console.In, Console.Out);
    }

    public static void Play(TextReader moves, TextWriter screen)
    {
        // Wrapping here makes Fill part of every Load, including loads a script asks for through
        // SceneManager. Fill then runs while Engine suppresses printing, so objects that Add hides
        // at start print nothing.
        Engine.scenes = scenes.ToDictionary(scene => scene.Key, scene => (Action)(() => { scene.Value(); Fill(); }));
        Engine.Begin(screen, "Main Menu");
        string line;
        while ((line = moves.ReadLine()) != null)
        {
            // Splits off the verb only. "walk bed" gives walk and bed, while a bare "wait" leaves
            // name empty, which no shown object has and no number parses from.
            var words = line.Trim().Split(' ', 2);
            var name = words.Length > 1 ? words[1].Trim() : "";
            // Only shown objects count, so a prompt can be clicked only while it is on screen.
            var shown = Engine.objects.FirstOrDefault(o => o.name == name && o.activeSelf);
            // Found by tag, so it is null in scenes built without House, and a walk then falls
            // through to the usage line.
            var player = Engine.objects.FirstOrDefault(o => o.tag == "Player");
            if (words[0] == "click" && shown?.GetComponent<Button>() != null)
            {
                Engine.Frame(shown.GetComponent<Button>().onClick);
            }
            else if (words[0] == "walk" && player != null && (!player.GetComponent<SUPERCharacterAIO>().enabled
                || (player.GetComponent<Rigidbody>().constraints & RigidbodyConstraints.FreezePosition) != 0))
            {
                screen.WriteLine("The player is held and can't walk now.");
            }
            else if (words[0] == "walk" && player != null && shown?.GetComponent<Collider>() != null && shown != player)
            {
                // Walk runs as the frame's move, after any due Start calls and before Update. So
                // an Update in the same frame already sees the flag that OnTriggerEnter set.
                Engine.Frame(() => Engine.Walk(player, shown));
            }
            else if (words[0] == "press" && Enum.TryParse(name, true, out KeyCode key) && Enum.IsDefined(key))
            {
                Input.pressed = key;
                Engine.Frame();
                Input.pressed = null;
            }
            else if (words[0] == "wait" && double.TryParse(name, NumberStyles.Float, CultureInfo.InvariantCulture, out var seconds))
            {
                // Seconds become whole frames of 0.1. For example, wait 5.2 runs 52 frames, wait
                // 0.04 rounds to none, and a negative wait runs none.
                for (var frames = Math.Round(seconds / Engine.FrameSeconds); frames > 0; frames--)
                {
                    Engine.Frame();
                }
            }
            else if (line.Trim() != "")
            {
                screen.WriteLine($"Can't \"{line.Trim()}\" here: use click NAME, walk NAME, press E or wait SECONDS with a shown name.");
            }
        }
    }

    // The player and the house's triggers, alike in both levels.
    private static void House()
    {
        // The tag is set after Add returns. The Rigidbody lets the walk check read constraints,
        // and the Collider is what Walk hands to trigger scripts.
        Add("Player", typeof(SUPERCharacterAIO), typeof(Rigidbody), typeof(Collider)).tag = "Player";
        Add("globalHouseChecks", typeof(GlobalHouseChecks));
        Add("bedRoomDoorTrigger", typeof(DoorScript), typeof(Animator), typeof(Collider));
        Add("closeWindowTrigger", typeof(WindowScript), typeof(Animator), typeof(Collider));
        Add("armHomeSecurtyTrigger", typeof(ArmHomeSecurityScript), typeof(Collider));
        Add("lockFrontDoorTrigger", typeof(LockFrontDoorScript), typeof(Collider));
        Add("hideKnivesTrigger", typeof(HideKnivesScript), typeof(Collider));
    }

    private static GameObject Add(string name, params Type[] components)
    {
        var added = new GameObject(name);
        foreach (var component in components)
        {
            added.AddComponent(component);
        }
        // This runs during Load, when Print is off, so starting inactive prints no hidden line.
        // Objects that Fill adds, such as a pressE text, fall under the same rule.
        if (name.Contains("Text") || name.Contains("Prompt") || name.StartsWith("pressE") || hiddenAtStart.Contains(name))
        {
            added.SetActive(false);
        }
        return added;
    }

    private static void Button<T>(string name, Action<T> onClick) where T : MonoBehaviour
    {
        var added = Add(name, typeof(T), typeof(Button));
        added.GetComponent<Button>().onClick = () => onClick(added.GetComponent<T>());
    }

    // The inspector: each empty public or [SerializeField] object field gets the object named like it, or
    // the component on it; else the component beside the script; else the scene's one component of that
    // type; else a plain object of that name, such as a text, a sound or a spot to move to.
    private static void Fill()
    {
        // This is a snapshot, so objects Fill adds are neither filled nor counted as candidates.
        // The name lookup reads the live list, though, so a second field with the same name reuses
        // the object made for the first.
        var built = Engine.objects.ToList();
        foreach (var script in built.SelectMany(o => o.components).OfType<MonoBehaviour>())
        {
            foreach (var field in script.GetType().GetFields(Engine.Any))
            {
                var type = field.FieldType;
                // Skips fields already set, private fields without SerializeField, and any type
                // that is neither GameObject nor a Component, such as the scripts' bools.
                if (field.GetValue(script) != null || !(field.IsPublic || field.IsDefined(typeof(SerializeField)))
                    || !(type == typeof(GameObject) || type.IsSubclassOf(typeof(Component))))
                {
                    continue;
                }
                var named = Engine.objects.FirstOrDefault(o => o.name == field.Name);
                var ofType = built.Select(o => o.GetComponent(type)).Where(c => c != null).ToList();
                // For globalHouseChecks, an object named globalHouseChecks exists, so its
                // component is used. For a GameObject field with no such object, a plain object of
                // that name is added, and it starts hidden if its name says so.
                field.SetValue(script, type == typeof(GameObject)
                    ? named ?? Add(field.Name)
                    : named?.GetComponent(type) ?? script.gameObject.GetComponent(type)
                        ?? (ofType.Count == 1 ? ofType[0] : Add(field.Name, type).GetComponent(type)));
            }
        }
    }
}
