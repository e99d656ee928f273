using UnityEngine;
using Xunit;

public class LevelDataTests
{
    [Fact]
    public void ShippedLevelFileGivesDayFlagWavesAndEnemies()
    {
        Engine.Reset();
        var l_go = new GameObject("level");
        l_go.SetActive(false);
        var l_level = l_go.AddComponent<Level>();
        l_level.dataXML = Resources.Load("Data/Levels/LAKEBOTTOM/Default/Level1") as TextAsset;
        l_go.SetActive(true);

        Assert.True(l_level.Data.DuringTheDay);
        Assert.Equal(2, l_level.Data.Waves.Count);
        Assert.Equal(Enums.Enemy.RAT, l_level.Data.Waves[0].enemiesToSpawn[0].Key);
        Assert.Equal(5, l_level.Data.Waves[1].TotalNumberOfEnemies());
    }
}
