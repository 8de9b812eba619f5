using Assets.Source.DataControl.Profile;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class DataTests : GameTest
    {
        [Fact]
        public void theProfileSavedByOneSceneIsLoadedByTheNext()
        {
            GameObject scene = dataMaster();
            ProfileDataContainer.instance.addUserCash(500);
            ProfileDataContainer.instance.setHighestScoreOneWay(3.5f);

            Object.DestroyImmediate(scene);
            profile.resetContainer();
            dataMaster();

            Assert.Equal(500, profile.getUserCash());
            Assert.Equal(3.5f, profile.highestScoreOneWay);
        }
    }
}
