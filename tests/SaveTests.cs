/*
 * Checks that DataManager's save file survives a round trip. A fresh start must write default
 * values to gameInfo.dat, and values that are changed and saved must come back after a relaunch. A
 * second test checks that a leftover save file is kept only when the launch follows an earlier
 * run.
 */
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class SaveTests
{
    /// <summary>
    /// The tests expect DataManager to read and write this path. It sits in the persistent data
    /// folder, so the same bytes are still there after Host.Relaunch.
    /// </summary>
    static string SaveFile { get { return Application.persistentDataPath + "/gameInfo.dat"; } }

    [Fact]
    public void FirstLaunchWritesDefaultsAndRelaunchReadsBackWhatSaveWrote()
    {
        Host.Reset();
        DataManager data = DataManager.instance;

        Assert.True(File.Exists(SaveFile));
        Assert.Equal(90, data.currentCoins);
        // In batUnlocked, 2 marks the bat in use, 1 a bat that is owned, and 0 a bat not yet
        // bought. So by default only bat 0 is available, and it is equipped.
        Assert.Equal(new[] { 2, 0, 0, 0, 0, 0 }, data.batUnlocked);
        Assert.All(data.ZombieUnlock, unlocked => Assert.False(unlocked));
        // The grid is nine teams by eight levels, and only level 0 of each team starts unlocked.
        for (int team = 0; team < 9; team++)
            for (int level = 0; level < 8; level++)
                Assert.Equal(level == 0, data.LevelUnlocked[team, level]);

        data.currentCoins = 345;
        data.currentxp = 120;
        data.earnStars[2, 3] = 3;
        data.ballList[1][0] = 4;
        data.GetSetPlayer = PlayerType.Righty;
        data.GetSetBatType = BatType.NinjaChop;
        data.Save();

        Host.Relaunch();
        data = DataManager.instance;
        Assert.Equal(345, data.currentCoins);
        Assert.Equal(120, data.currentxp);
        Assert.Equal(3, data.earnStars[2, 3]);
        Assert.Equal(4, data.ballList[1][0]);
        Assert.Equal(PlayerType.Righty, data.GetSetPlayer);
        Assert.Equal(BatType.NinjaChop, data.GetSetBatType);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void LaunchWithoutFirstTimePrefDeletesALeftoverSaveAndOneWithItKeepsIt()
    {
        Host.Reset();
        DataManager.instance.currentCoins = 500;
        DataManager.instance.Save();
        byte[] leftover = File.ReadAllBytes(SaveFile);

        // After this second reset, the leftover bytes are put back before DataManager.instance is
        // first read. Seeing the default 90 coins shows that this launch threw the file away.
        Host.Reset();
        File.WriteAllBytes(SaveFile, leftover);
        Assert.Equal(90, DataManager.instance.currentCoins);

        // This launch follows a run, so the same 500-coin bytes must now be read back instead of
        // being replaced.
        File.WriteAllBytes(SaveFile, leftover);
        Host.Relaunch();
        Assert.Equal(500, DataManager.instance.currentCoins);
    }
}
