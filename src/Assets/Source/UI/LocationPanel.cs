/*
 * City-selection button handlers: each logs a tap event and stores its city in
 * GameDataContainer.worldType. GameOverPanel later reads that value to pick the leaderboard team
 * code and the city achievement. ShowAchivement opens the achievements view when online and signed
 * in, starts sign-in when online but signed out, and otherwise shows the no-network notice.
 */
using UnityEngine;
using Assets.Source.DataControl;
using Assets.Source.DataControl.GameData;

namespace Assets.Source.UI
{
    public class LocationPanel : Base.BasePanel
    {
        public void chooseLocationWorldDelhi()
        {
            GAHelper.LogEvent("Select Delhi", "Tap");
            // Only the world changes here; the game mode is chosen separately in GameTypePanel.
            GameDataContainer.instance.worldType = GameDataContainer.WORLD_TYPE.WORLD_DELHI;
        }

        public void chooseLocationWorldMumbai()
        {
            GAHelper.LogEvent("Select Mumbai", "Tap");
            GameDataContainer.instance.worldType = GameDataContainer.WORLD_TYPE.WORLD_MUMBAI;
        }

        public void chooseLocationWorldBangalore()
        {
            GAHelper.LogEvent("Select Bengaluru", "Tap");
            GameDataContainer.instance.worldType = GameDataContainer.WORLD_TYPE.WORLD_BANGALORE;
        }

        public void chooseLocationWorldChennai()
        {
            GAHelper.LogEvent("Select Chennai", "Tap");
            GameDataContainer.instance.worldType = GameDataContainer.WORLD_TYPE.WORLD_CHENNAI;
        }

        public void chooseLocationWorldKolkata()
        {
            GAHelper.LogEvent("Select Kolkata", "Tap");
            GameDataContainer.instance.worldType = GameDataContainer.WORLD_TYPE.WORLD_KOLKATA;
        }
        
        public void ShowAchivement()
        {
            if (Application.internetReachability != NetworkReachability.NotReachable)
            {
                if (GameServicesHelper.isAuthenticated())
                {
                    GameServicesHelper.showAchievements();
                }
                else
                {
                    GameServicesHelper.SignIn(true);
                }
            }
            else
            {
                GameConstants.NoNetworkAvailable();
            }
        }
    }
}
