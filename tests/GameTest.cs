/*
 * Base for every test class. Its constructor resets the static Host, gives the run a fresh
 * saved-data folder, makes the network reachable, signs the game services out and registers the
 * example's scenes, and each test also gets six new data containers. Because Host is static and
 * shared, the assembly attribute turns off parallel test runs. The helpers load a scene and run
 * its first frame, build a DataMaster over those containers, look objects up by name, read texts,
 * tap buttons, press Escape and search what Host has printed.
 */
using System;
using System.IO;
using System.Linq;
using Assets.Source.DataControl.AudioData;
using Assets.Source.DataControl.Base;
using Assets.Source.DataControl.GameData;
using Assets.Source.DataControl.GamePreferences;
using Assets.Source.DataControl.Master;
using Assets.Source.DataControl.Profile;
using Assets.Source.DataControl.SettingsData;
using Assets.Source.DataControl.UI;
using Example;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// Each test starts on an empty engine stand-in with its own saved-data folder. Scenes are the
    /// example's, as the game is played; unit tests make their own containers.
    /// </summary>
    public abstract class GameTest
    {
        /// <summary>
        /// xUnit makes a new test-class instance for each test, so these containers are fresh every
        /// time.
        /// </summary>
        protected readonly GameDataContainer game = ScriptableObject.CreateInstance<GameDataContainer>();
        protected readonly GamePrefsContainer prefs = ScriptableObject.CreateInstance<GamePrefsContainer>();
        protected readonly ProfileDataContainer profile = ScriptableObject.CreateInstance<ProfileDataContainer>();
        protected readonly SettingsDataContainer settings = ScriptableObject.CreateInstance<SettingsDataContainer>();
        protected readonly AudioDataContainer audio = ScriptableObject.CreateInstance<AudioDataContainer>();
        protected readonly UiDataContainer ui = ScriptableObject.CreateInstance<UiDataContainer>();

        protected GameTest()
        {
            Host.reset();
            // A new GUID folder per test keeps one test's saved files from being read by another.
            Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString());
            Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
            GameServicesHelper.signedIn = false;
            Scenes.register();
        }

        /// <summary>Loads one of the game's scenes and runs its first frame.</summary>
        protected static void scene(string name)
        {
            Host.loadScene(name);
            Host.runFrame();
        }

        /// <summary>A scene object with a DataMaster over the test's containers.</summary>
        protected GameObject dataMaster()
        {
            GameObject go = null;
            // Inside Host.build, AddComponent does not activate the component, so dataContainers
            // is set before DataMaster's messages run.
            Host.build(() =>
            {
                go = new GameObject("DataMaster");
                go.AddComponent<DataMaster>().dataContainers = new BaseDataContainer[] { game, prefs, profile, settings, audio, ui };
            });
            return go;
        }

        /// <summary>Any object of the scene by name, active or not.</summary>
        protected static GameObject obj(string name)
        {
            // Searches depth-first from the scene roots, parents before children and inactive
            // objects included, unlike GameObject.Find, which looks only at active ones.
            return Host.sceneRoots.SelectMany(all).FirstOrDefault(go => go.name == name);
        }

        static System.Collections.Generic.IEnumerable<GameObject> all(GameObject go)
        {
            yield return go;
            for (int i = 0; i < go.transform.childCount; i++)
                foreach (GameObject inner in all(go.transform.GetChild(i).gameObject))
                    yield return inner;
        }

        protected static string text(string name)
        {
            return obj(name).GetComponent<Text>().text;
        }

        protected static bool active(string name)
        {
            GameObject go = obj(name);
            return go != null && go.activeInHierarchy;
        }

        /// <summary>Taps an active button and runs a frame.</summary>
        protected static void tap(string name)
        {
            // GameObject.Find sees only active objects, so a hidden button fails here instead of
            // being clicked.
            GameObject go = GameObject.Find(name);
            Assert.True(go != null, "no active button " + name);
            go.GetComponent<Button>().onClick.Invoke();
            Host.runFrame();
        }

        protected static void escape()
        {
            Host.pressKey(KeyCode.Escape);
            Host.runFrame();
        }

        protected static bool printed(string line)
        {
            // This is a substring match, so a short fragment matches every printed line that
            // contains it.
            return Host.printed.Any(p => p.Contains(line));
        }

        protected static int count(string line)
        {
            return Host.printed.Count(p => p.Contains(line));
        }
    }
}
