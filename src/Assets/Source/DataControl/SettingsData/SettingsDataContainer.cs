using Assets.Source.DataControl.Base;
using Assets.Source.DataControl.Components;
using Assets.Source.InputControl.Base;
using UnityEngine;

namespace Assets.Source.DataControl.SettingsData
{
    /// <summary>
    /// Holds input, sound and quality settings. All of its persistence methods are overridden as
    /// empty, so nothing here is saved or loaded from disk.
    /// </summary>
    public class SettingsDataContainer : BaseDataContainer
    {
        /// <summary>
        /// Class instance
        /// </summary>
        public static SettingsDataContainer instance;

        #region Input type data
        /// <summary>
        /// Input type
        /// </summary>
        public enum INPUT_TYPE
        {
            /// <summary>
            /// Accelerometer input type
            /// </summary>
            TILT,

            /// <summary>
            /// Buttons input type
            /// </summary>
            BUTTONS
        };

        /// <summary>
        /// Selected input type
        /// </summary>
        [Header("Input type")]
        public INPUT_TYPE inputType;

        /// <summary>
        /// Input sensitivity for buttons control
        /// </summary>
        [Header("Input sensitivity")]
        public float buttonsSensitivity = 1f;

        /// <summary>
        /// Input tilt delay value
        /// </summary>
        public float tiltDelay = 0.01f;

        /// <summary>
        /// Input resources
        /// </summary>
        [Header("Input resources")]
        public BaseControlsContainer accelerometerControls;

        /// <summary>
        /// Input resources
        /// </summary>
        public BaseControlsContainer buttonsControls;
        #endregion

        #region Sound data
        /// <summary>
        /// Sound effects volume setting
        /// </summary>
        public float soundEffectsVolume = 0.5f;

        /// <summary>
        /// Music volume setting
        /// </summary>
        public float musicVolume = 0.5f;
        #endregion

        #region Graphics Quality
        /// <summary>
        /// Quality level
        /// </summary>
        public enum QUALITY_LEVEL
        {
            /// <summary>
            /// Low quality render
            /// </summary>
            LOW,

            /// <summary>
            /// Medium quality render
            /// </summary>
            MID,

            /// <summary>
            /// High quality render
            /// </summary>
            HIGH
        };

        /// <summary>
        /// Quality level setting
        /// </summary>
        [SerializeField]
        [Header("Quality settings")]
        private QUALITY_LEVEL _qualityLevel;

        /// <summary>
        /// Accessor block
        /// </summary>
        public QUALITY_LEVEL QualityLevel
        {
            get { return _qualityLevel; }
            set
            {
                // Only stores the level. Calling applyQuality is a separate step.
                if (_qualityLevel != value)
                {
                    _qualityLevel = value;
                }
            }
        }

        /// <summary>
        /// Apply quality effect
        /// </summary>
        /// <param name="level">Quality level</param>
        public void applyQuality(QUALITY_LEVEL level)
        {
            // The enum is mapped to QualitySettings indexes 0, 2 and 5, which must exist in the
            // project's quality list. The second argument also applies costly changes immediately.
            switch (level)
            {
                case QUALITY_LEVEL.LOW:
                    QualitySettings.SetQualityLevel(0, true);
                    break;
                case QUALITY_LEVEL.MID:
                    QualitySettings.SetQualityLevel(2, true);
                    break;
                case QUALITY_LEVEL.HIGH:
                    QualitySettings.SetQualityLevel(5, true);
                    break;
                default:
                    break;
            }
        }
        #endregion

        /// <summary>
        /// Initialize container
        /// </summary>
        public override void initializeContainer()
        {
            instance = this;

            // Runs at startup for every scene that uses this container, including in the editor.
            Profiler.maxNumberOfSamplesPerFrame = -1;
            // With vSync off, Application.targetFrameRate governs the frame rate instead of the
            // display refresh.
            QualitySettings.vSyncCount = 0;
        }

        /// <summary>
        /// Override to avoid data save process
        /// </summary>
        public override void saveContainer()
        {
        }

        /// <summary>
        /// Override to avoid data save process
        /// </summary>
        public override void loadContainer()
        {
        }

        /// <summary>
        /// Override to avoid data save process
        /// </summary>
        public override void createContainerData()
        {
        }
    }
}
