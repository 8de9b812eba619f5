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
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// Each test starts on an empty engine stand-in with its own saved-data folder and fresh
    /// data containers, which a DataMaster publishes as in every scene of the game.
    /// </summary>
    public abstract class GameTest
    {
        protected readonly GameDataContainer game = ScriptableObject.CreateInstance<GameDataContainer>();
        protected readonly GamePrefsContainer prefs = ScriptableObject.CreateInstance<GamePrefsContainer>();
        protected readonly ProfileDataContainer profile = ScriptableObject.CreateInstance<ProfileDataContainer>();
        protected readonly SettingsDataContainer settings = ScriptableObject.CreateInstance<SettingsDataContainer>();
        protected readonly AudioDataContainer audio = ScriptableObject.CreateInstance<AudioDataContainer>();
        protected readonly UiDataContainer ui = ScriptableObject.CreateInstance<UiDataContainer>();

        protected GameTest()
        {
            Host.reset();
            Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString());
            Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
            AudioClip clip = new AudioClip("clip", 1f);
            audio.menuMusicClips = audio.raceMusicClips = audio.crashSounds = new[] { clip };
            audio.purchaseSound = new AudioClip("purchase", 1f);
            game.gearsRatios = new[] { 130f, 325f, 520f, 780f };
        }

        /// <summary>A scene object with a DataMaster over the given containers.</summary>
        protected GameObject dataMaster(params BaseDataContainer[] containers)
        {
            if (containers.Length == 0)
                containers = new BaseDataContainer[] { game, prefs, profile, settings, audio, ui };
            return build("DataMaster", (DataMaster d) => d.dataContainers = containers);
        }

        /// <summary>
        /// A scene object with the component, whose fields are set before its Awake.
        /// </summary>
        protected GameObject build<T>(string name, Action<T> setUp = null, GameObject parent = null) where T : Component
        {
            GameObject go = null;
            Host.build(() =>
            {
                go = new GameObject(name);
                if (parent != null)
                    go.transform.SetParent(parent.transform, false);
                T component = go.AddComponent<T>();
                if (setUp != null)
                    setUp(component);
            });
            return go;
        }

        protected static T child<T>(GameObject parent, string name) where T : Component
        {
            GameObject go = new GameObject(name);
            go.transform.SetParent(parent.transform, false);
            return go.AddComponent<T>();
        }

        protected static bool printed(string line)
        {
            return Host.printed.Any(p => p.Contains(line));
        }

        protected static void press(KeyCode key)
        {
            Host.pressKey(key);
            Host.runFrame();
        }
    }
}
