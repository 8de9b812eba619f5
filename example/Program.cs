/*
 * Reads command-line pairs that set the saved data folder and the cross-promotion link, registers
 * the scenes, loads loadingMenu through Host and runs one frame. It then reads console lines,
 * echoes each one, and hands the split words to run. That method clicks buttons, presses keys,
 * answers alerts or sets the player car and race state, then usually advances one frame. screen
 * and print dump the active object tree with button, text, image and picture details. The loop
 * ends on quit, on end of input or when Host reports a quit request; Host.reset then runs before
 * PlayerPrefs.Save.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Threading;
using Assets.Source.DataControl.Profile;
using Assets.Source.Game.Race;
using Prime31;
using UnityEngine;
using UnityEngine.UI;

namespace Example
{
    /// <summary>
    /// Console host: starts the game at loadingMenu and plays it with typed commands.
    /// Settings: --data DIR (the saved data folder), --promo URL (the cross-promotion server).
    /// </summary>
    static class Program
    {
        /// <summary>
        /// Seconds of game time per frame, also used as the real sleep per frame in wait; 0.05
        /// gives 20 frames per second, so "wait 1" runs 20 frames.
        /// </summary>
        const float frame = 0.05f;

        /// <summary>
        /// Printed once at start and again for any unknown command.
        /// </summary>
        const string help = @"commands:
  tap NAME          tap the active button of that name
  escape            press Escape
  wait SECONDS      let the game run
  alert BUTTON      press a button of the open native alert
  background        send the game to the background; foreground brings it back
  screen            print the active objects with their texts
  drive KMH [opposite]  drive the player car at a speed, in the opposite lanes if asked
  overtake          a close overtake
  crash             the player car crashes
  quit              end";

        static int Main(string[] args)
        {
            // Arguments are read in pairs, and i + 1 < args.Length guarantees each key has a
            // value; a trailing lone key and unknown keys are ignored, so "--data D --promo" sets
            // only the data folder.
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                if (args[i] == "--data")
                    Application.persistentDataPath = args[i + 1];
                else if (args[i] == "--promo")
                    GameConstants.interstitFreqLink = args[i + 1];
            }
            Host.echo = true;
            Console.WriteLine(help);
            // Scene builders must be registered before loadScene names the first one.
            Scenes.register();
            Host.loadScene("loadingMenu");
            // One frame lets the first scene start before the first command is read.
            Host.runFrame(frame);

            string line;
            while (!Host.quitRequested && (line = Console.ReadLine()) != null)
            {
                // RemoveEmptyEntries keeps repeated spaces from producing empty words; a blank
                // line yields no words and is skipped.
                string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
                if (words.Length == 0)
                    continue;
                // The trimmed command is echoed so the output that follows can be matched to it.
                Console.WriteLine("> " + line.Trim());
                if (words[0] == "quit")
                    break;
                run(words);
            }
            Host.reset();
            // The engine writes PlayerPrefs when the application quits.
            PlayerPrefs.Save();
            return 0;
        }

        /// <summary>
        /// Commands that change state fall through to the single runFrame at the end; wait, screen,
        /// drive, errors and help return early and add no extra frame.
        /// </summary>
        static void run(string[] words)
        {
            // Commands without a second word get an empty argument.
            string argument = words.Length > 1 ? words[1] : "";
            switch (words[0])
            {
                case "tap":
                    // Unity's GameObject.Find returns only active objects, so a button inside a
                    // hidden panel is reported as missing until its panel is shown.
                    GameObject target = GameObject.Find(argument);
                    // An object with the name but no Button component also counts as missing.
                    Button button = target == null ? null : target.GetComponent<Button>();
                    if (button == null)
                        Console.WriteLine("no active button " + argument);
                    else
                        button.onClick.Invoke();
                    break;
                case "escape":
                    Host.pressKey(KeyCode.Escape);
                    break;
                case "wait":
                    // Counts down in frame steps and rounds up to whole frames: "wait 0.12" runs
                    // at t = 0.12, 0.07 and 0.02, so 3 frames; zero or negative runs none.
                    for (float t = float.Parse(argument, CultureInfo.InvariantCulture); t > 0f; t -= frame)
                    {
                        Host.runFrame(frame);
                        // Sleeps 50 ms of real time per frame so real time passes alongside game
                        // time.
                        Thread.Sleep((int)(frame * 1000));
                    }
                    return;
                case "alert":
                    // pressButton returns false when no open alert has a button of that text.
                    if (!EtceteraAndroidManager.pressButton(argument))
                        Console.WriteLine("no open alert has the button " + argument);
                    break;
                case "background":
                case "foreground":
                    // "foreground" passes false, resuming what "background" paused.
                    Host.pauseApplication(words[0] == "background");
                    break;
                case "screen":
                    screen();
                    return;
                case "drive":
                    // playerCar is set only by the race scene builder.
                    if (Scenes.playerCar == null)
                    {
                        Console.WriteLine("no race");
                        return;
                    }
                    // The dashboard speed is the km/h figure times 6.5; RaceMaster.Update divides
                    // by 6.5 and 3600, so "drive 100" gives 650 and about 0.00139 km per 0.05 s
                    // frame.
                    Scenes.playerCar.carDashboard.actualRealSpeed = float.Parse(argument, CultureInfo.InvariantCulture) * 6.5f;
                    // The flag is rewritten on every drive command, so a drive without "opposite"
                    // clears it; both values persist across later frames.
                    Scenes.playerCar.isInOppositeDirection = words.Contains("opposite");
                    return;
                case "overtake":
                case "crash":
                    if (RaceMaster.instance == null)
                    {
                        Console.WriteLine("no race");
                        return;
                    }
                    // crash clears IsGameOn so RaceMaster.Update stops counting; closeOvertake
                    // adds one to CloseOvertakes, which OvertakesScore multiplies by
                    // cutOvertakeScore.
                    if (words[0] == "crash")
                        RaceMaster.instance.crash();
                    else
                        RaceMaster.instance.closeOvertake();
                    break;
                default:
                    Console.WriteLine(help);
                    return;
            }
            // One frame lets the click or state change take effect before the next command is
            // read.
            Host.runFrame(frame);
        }

        static void screen()
        {
            // Cash shows 0 when no profile container instance exists yet.
            Console.WriteLine("scene " + Host.sceneName + ", cash " + (ProfileDataContainer.instance == null ? 0 : ProfileDataContainer.instance.getUserCash()));
            foreach (GameObject root in Host.sceneRoots)
                print(root, 1);
        }

        /// <summary>
        /// Prints one object per line, indented two spaces per depth, so roots at depth 1 get two
        /// spaces.
        /// </summary>
        static void print(GameObject go, int depth)
        {
            // Returning before the recursion skips an inactive object together with its whole
            // subtree.
            if (!go.activeSelf)
                return;
            string line = new string(' ', depth * 2) + go.name;
            if (go.GetComponent<Button>() != null)
                line += " [button]";
            Text text = go.GetComponent<Text>();
            // Newlines are replaced so each object stays on a single output line.
            if (text != null)
                line += ": " + text.text.Replace("\n", " ");
            Image image = go.GetComponent<Image>();
            if (image != null)
                line += " (colour " + image.color + ", fill " + image.fillAmount.ToString("0.00") + ")";
            RawImage picture = go.GetComponent<RawImage>();
            // A RawImage is listed only once a texture is assigned to it.
            if (picture != null && picture.texture != null)
                line += " (picture " + picture.texture.name + ")";
            Console.WriteLine(line);
            for (int i = 0; i < go.transform.childCount; i++)
                print(go.transform.GetChild(i).gameObject, depth + 1);
        }
    }
}
