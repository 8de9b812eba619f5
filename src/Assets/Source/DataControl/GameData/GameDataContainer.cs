using UnityEngine;
using Assets.Source.DataControl.Base;
using System;
using Assets.Source.TileControl.Base;

namespace Assets.Source.DataControl.GameData
{
    /// <summary>
    /// Resource container with all associated with game resources
    /// </summary>
    public class GameDataContainer : BaseDataContainer
    {
        /// <summary>
        /// Class instance
        /// </summary>
        public static GameDataContainer instance;

        /// <summary>
        /// Game type
        /// </summary>
        public enum GAME_TYPE {

            /// <summary>
            /// One way game type
            /// </summary>
            ONE_WAY,

            /// <summary>
            /// Two ways game type
            /// </summary>
            TWO_WAYS
        };

        /// <summary>
        /// World type
        /// </summary>
        public enum WORLD_TYPE {
            
            /// <summary>
            /// World type Delhi
            /// </summary>
            WORLD_DELHI,

            /// <summary>
            /// World type Mumbai
            /// </summary>
            WORLD_MUMBAI,

            /// <summary>
            /// World type Bangalore
            /// </summary>
            WORLD_BANGALORE,

            /// <summary>
            /// World type Chennai
            /// </summary>
            WORLD_CHENNAI,

            /// <summary>
            /// World type Kolkata
            /// </summary>
            WORLD_KOLKATA
        };

        /// <summary>
        /// Garage type
        /// </summary>
        public enum GARAGE_TYPE
        {

            /// <summary>
            /// Guarage game type
            /// </summary>
            GARAGE,

            /// <summary>
            /// City game type
            /// </summary>
            CITY
        };
        
        /// <summary>
        /// Game type
        /// </summary>
        [Header("Game type")]
        public GAME_TYPE gameType;

        /// <summary>
        /// Game type accessor
        /// </summary>
        public GAME_TYPE GameType
        {
            get { return gameType; }
            set { gameType = value; }
        }

        /// <summary>
        /// Gearbox values
        /// </summary>
        [Header("Gearbox values")]
        public float[] gearsRatios;

        /// <summary>
        /// Tiles prefabs for the world_1
        /// </summary>
        public BaseTile[] tilesWorld_DELHI_Prefabs;

        /// <summary>
        /// Tiles prefabs for the world_2
        /// </summary>
        public BaseTile[] tilesWorld_MUMBAI_Prefabs;

        /// <summary>
        /// Tiles prefabs for the world_3
        /// </summary>
        public BaseTile[] tilesWorld_BANGALORE_Prefabs;

        /// <summary>
        /// Tiles prefabs for the world_4
        /// </summary>
        public BaseTile[] tilesWorld_CHENNAI_Prefabs;

        /// <summary>
        /// Tiles prefabs for the world_5
        /// </summary>
        public BaseTile[] tilesWorld_KOLKATA_Prefabs;

        /// <summary>
        /// Selected world type
        /// </summary>
        public WORLD_TYPE worldType;        

        /// <summary>
        /// Garage type
        /// </summary>
        public GARAGE_TYPE garageType;

        #region Car Spawn
        /// <summary>
        /// Wheel turn angle
        /// </summary>
        [Header("Player car spawn data")]
        public float wheelTurnAngle = 20f;

        /// <summary>
        /// Vehicle mass
        /// </summary>
        public float vehicleMass = 1000f;

        /// <summary>
        /// Spawn positions
        /// </summary>
        public float xAxisSpawnOffset = 1.8f;

        /// <summary>
        /// Spawn y axis positions
        /// </summary>
        public float yAxisSpawnOffset = 0.075f;

        /// <summary>
        /// Spawn z axis positions
        /// </summary>
        public float zAxisSpawnOffset = 7.9f;
        #endregion

        #region Body Tilt
        /// <summary>
        /// Amount of forward body tilt
        /// </summary>
        [Range(0.1f, 1.0f)]
        public float forwardTiltAmount = .4f;

        /// <summary>
        /// Amount of sideways tilt
        /// </summary>
        [Range(0.1f, 30f)]
        public float sideTiltAmount = 10.0f;
        #endregion

        #region Car Speed Control
        /// <summary>
        /// Minimal movement force
        /// </summary>
        [Header("Speed control")]
        [ShowOnly]
        public float minimalRawSpeed = 10.0f;

        /// <summary>
        /// Speed of tiles
        /// </summary>
        public float tilesMoveSpeed = 10.0f;

        /// <summary>
        /// Raw speed multiplier
        /// </summary>
        public float rawToRealSpeedMultiplier = 2.2f;

        /// <summary>
        /// Wheel rotation multiplier
        /// </summary>
        public float wheelRotationMultiplier = 150.0f;

        /// <summary>
        /// Minimal applied speed
        /// </summary>
        public float minSpeedMappedApplyVal = 10.0f;

        /// <summary>
        /// Maximum applied speed
        /// </summary>
        public float maxSpeedMappedApplyVal = 20.0f;

        /// <summary>
        /// Speed drop intensity
        /// </summary>
        public float dropSpeedIntensity = .1f;
        #endregion

        #region Car Handling/Steering
        /// <summary>
        /// Translate speed
        /// </summary>
        [Header("Handling control")]
        public float translateSpeed = 0.4f;

        /// <summary>
        /// Minimum handling apply value
        /// </summary>
        public float minHandlingMappedApplyVal = 1.0f;

        /// <summary>
        /// Maximum handling apply value
        /// </summary>
        public float maxHandlingMappedApplyVal = 2.0f;

        /// <summary>
        /// Value of steer when body is turned on
        /// </summary>
        public float steerBodyTurnAngle = 5.0f;
        #endregion

        #region Car Braking
        /// <summary>
        /// Minimum braking apply value
        /// </summary>
        [Header("Braking control")]
        public float minBrakingMappedApplyVal = 0.5f;

        /// <summary>
        /// Maximum braking apply value
        /// </summary>
        public float maxBrakingMappedApplyVal = 1.5f;

        /// <summary>
        /// Brakes damping value
        /// </summary>
        public float brakingAmplifierValue = 1.0f;
        #endregion

        #region Tile control        
        /// <summary>
        /// Tiles pool size value
        /// </summary>
        [Header("Tile control")]
        public byte tilesPoolSize = 3;
        #endregion

        #region Traffic Cars
        /// <summary>
        /// Spawn delay timer
        /// </summary>
        [Header("Traffic Cars settings")]
        public float spawnDelayTimer = 3.0f;

        /// <summary>
        /// Start spawn speed of other cars
        /// </summary>
        public float startSpawnSpeed = 50.0f;

        /// <summary>
        /// Pull size of cars
        /// </summary>
        public int trafficPoolSize = 50;
        #endregion

        #region Accident conditions
        /// <summary>
        /// Allowed maximum of speed difference between cars while ignoring accident
        /// </summary>
        [Header("Accident conditions")]
        public float allowedMaximumOfSpeedDifference = 10f;
        #endregion

        /// <summary>
        /// Initialize container
        /// </summary>
        public override void initializeContainer()
        {
            // Publishes the shared instance. DataMaster calls this from Awake for every listed
            // container, so instance stays null until then.
            instance = this;
        }

        /// <summary>
        /// Get random tile from selected world type container
        /// </summary>
        /// <returns>Tile resource</returns>
        public BaseTile getTile()
        {
            // Picks a tile prefab from the array for the current worldType. The int overload of
            // Random.Range excludes its upper bound, so indexes run from 0 to Length-1.
            switch (worldType)
            {
                case WORLD_TYPE.WORLD_DELHI:
                    return tilesWorld_DELHI_Prefabs[UnityEngine.Random.Range(0, tilesWorld_DELHI_Prefabs.Length)];
                case WORLD_TYPE.WORLD_MUMBAI:
                    return tilesWorld_MUMBAI_Prefabs[UnityEngine.Random.Range(0, tilesWorld_MUMBAI_Prefabs.Length)];
                case WORLD_TYPE.WORLD_BANGALORE:
                    return tilesWorld_BANGALORE_Prefabs[UnityEngine.Random.Range(0, tilesWorld_BANGALORE_Prefabs.Length)];
                case WORLD_TYPE.WORLD_CHENNAI:
                    return tilesWorld_CHENNAI_Prefabs[UnityEngine.Random.Range(0, tilesWorld_CHENNAI_Prefabs.Length)];
                case WORLD_TYPE.WORLD_KOLKATA:
                    return tilesWorld_KOLKATA_Prefabs[UnityEngine.Random.Range(0, tilesWorld_KOLKATA_Prefabs.Length)];
            }
            // Reached only when worldType holds a value outside the five named cities, such as an
            // integer cast. Callers then get null.
            return null;
        }
    }
}
