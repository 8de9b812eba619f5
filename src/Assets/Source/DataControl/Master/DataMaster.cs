using Assets.Source.DataControl.Base;
using System;
using System.Linq;
using UnityEngine;

namespace Assets.Source.DataControl.Master
{
    /// <summary>
    /// Class to manage all game resources
    /// </summary>
    [ExecuteInEditMode]
    public class DataMaster : MonoBehaviour
    {
        /// <summary>
        /// Class instance
        /// </summary>
        public static DataMaster instance;

        /// <summary>
        /// Array with data containers
        /// </summary>
        public BaseDataContainer[] dataContainers;

        /// <summary>
        /// Unity Awake() message
        /// </summary>
        public void Awake()
        {
            // Containers must set their static instances before anything reads them, so this runs
            // first.
            initializeContainers();

            // Resets only in play mode. ExecuteInEditMode also runs Awake in the editor, where
            // reset values would overwrite inspector data. IsFirstRun is checked second, so the
            // "run0" key is not written from the editor.
            if(Application.isPlaying && IsFirstRun())
                globalReset();
        }

        /// <summary>
        /// Enable method. Executes after Awake method
        /// </summary>
        public void OnEnable()
        {
            // OnEnable runs after Awake. On a first run it therefore loads on top of freshly reset
            // values, and each container decides what to do when its file is missing.
            if(Application.isPlaying)
                loadData();
        }

        /// <summary>
        /// Pause method
        /// </summary>
        public void OnApplicationPause()
        {
            Debug.Log("SAVE Data!");
            // Unlike OnDisable, this saves without checking isPlaying. It runs on both pause and
            // resume, so data is written twice per pause cycle.
            saveData();
        }

        /// <summary>
        /// Disable method
        /// </summary>
        public void OnDisable()
        {
            // Skipped in edit mode so that editor enable and disable cycles do not write save
            // files.
            if(Application.isPlaying)
                saveData();
        }

        /// <summary>
        /// Unity Update() message
        /// </summary>
        public void Update()
        {
            // Runs every frame, including in the editor because of ExecuteInEditMode.
            updateContainers();
        }

        /// <summary>
        /// Initialize containers in array and check if they are not null
        /// </summary>
        void initializeContainers()
        {
            // Only logs an error. An empty array leaves every instance null, and a null array
            // throws here.
            if (dataContainers.Length == 0)
                Debug.LogError("Data containers array is null");

            // Set before any container loads, so the Mono binary serializer runs in reflection
            // mode.
            Environment.SetEnvironmentVariable("MONO_REFLECTION_SERIALIZER", "yes");

            // Containers are handled in inspector order. A null entry throws and stops every later
            // container from initializing.
            dataContainers.ToList().ForEach(c =>
            {
                c.initializeContainer();
            });
        }

        /// <summary>
        /// Update editor containers values to serialized sources
        /// </summary>
        void updateContainers()
        {
            dataContainers.ToList().ForEach(c =>
            {
                c.updateEditor();
            });
        }

        /// <summary>
        /// Save data from containers to binary files
        /// </summary>
        public void saveData()
        {
            dataContainers.ToList().ForEach(c =>
            {
                c.saveContainer();
            });
        }

        /// <summary>
        /// Load data from binary files to containers
        /// </summary>
        public void loadData()
        {
            dataContainers.ToList().ForEach(c =>
            {
                c.loadContainer();
            });
        }

        /// <summary>
        /// Global data restart
        /// </summary>
        public void globalReset()
        {
             // Resets in-memory values only. Nothing is saved until the next save.
             dataContainers.ToList().ForEach(c =>
             {
                 c.resetContainer();
             });
        }

        /// <summary>
        /// First app launch
        /// </summary>
        bool IsFirstRun()
        {
            // "run0" marks that the app has launched before. Clearing PlayerPrefs makes the next
            // launch count as a first run again.
            if (!PlayerPrefs.HasKey("run0"))
            {
                // The key is set but Save is not called, so it is only written at a later
                // PlayerPrefs save.
                PlayerPrefs.SetString("run0", "check");
                Debug.Log("First launch. Resetting all data containers.");
                return true;
            }
            else
            {
                Debug.Log("Data will be loaded from disk.");
                return false;
            }
        }
    }
}
