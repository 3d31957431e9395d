/*
 * Checks the gameplay rules one by one, each test on its own fresh scene from JobTests.Quiet,
 * driving frames with Host.Step and reading the results back through the scene's managers and the
 * player. The tests cover item spawn weights, spawn heights, named timers, named flags, player
 * stat clamps, player state priority and the difficulty-speed lookup. Several tests rely on frame
 * counts, so changing how much time one Host.Step advances changes what they expect.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using UnityEngine;
using Xunit;

// The rules the jobs rest on.
public class RuleTests
{
    [Fact]
    public void SpawnProbabilities_RollPastTheSumSpawnsNothingAndModifyPicksTheEntry()
    {
        var scene = JobTests.Quiet();
        Host.Step();
        // Entries 0 and 1 get weight zero and entry 2 gets all the weight, so twenty rolls must
        // spawn no Coin or SmallCoim.
        scene.itemSpawner.ModifySpawnProbability(0, 0);
        scene.itemSpawner.ModifySpawnProbability(1, 0);
        scene.itemSpawner.ModifySpawnProbability(2, 100);
        for (int i = 0; i < 20; i++) scene.itemSpawner.SpawnObjectBasedOnProbability();
        Assert.Equal(0, JobTests.Active("Coin") + JobTests.Active("SmallCoim"));

        // Once entry 1 also has weight, a single roll is expected to spawn one Coin and two
        // SmallCoim.
        scene.itemSpawner.ModifySpawnProbability(1, 100);
        scene.itemSpawner.SpawnObjectBasedOnProbability();
        Assert.Equal(1, JobTests.Active("Coin"));
        Assert.Equal(2, JobTests.Active("SmallCoim"));
    }

    [Fact]
    public void SpawnPositions_AreEvenHeightsNeverTheSameTwiceInARow()
    {
        var scene = JobTests.Quiet();
        var positions = scene.itemSpawner.GetComponent<SpawnPositionManager>();
        float last = float.NaN;
        // Fifty draws check that x stays at 12, y is an even value between -4 and 4, and no height
        // repeats the previous one.
        for (int i = 0; i < 50; i++)
        {
            var position = positions.GetRandomSpawnPosition();
            Assert.Equal(12f, position.x);
            Assert.Equal(0f, position.y % 2f);
            Assert.InRange(position.y, -4f, 4f);
            Assert.NotEqual(last, position.y);
            last = position.y;
        }

        // Points with room for one even height only give it again
        ((Transform)positions.Get("spawnPoint_Top")).position = new Vector3(12, 1, 0);
        ((Transform)positions.Get("spawnPoint_Bottom")).position = new Vector3(12, 0, 0);
        // Top at 1 and bottom at 0 leave 0 as the only even height, so the no-repeat rule cannot
        // be met. The draws run on a task with a five-second wait, so a hang fails the test
        // instead of blocking it.
        var twice = Task.Run(() => new[] { positions.GetRandomSpawnPosition().y, positions.GetRandomSpawnPosition().y });
        Assert.True(twice.Wait(5000));
        Assert.Equal(new[] { 0f, 0f }, twice.Result);
    }

    [Fact]
    public void Timers_CountDownToIdleAndAreNotRestartedWhileRunning()
    {
        JobTests.Quiet();
        var timers = MonoSingleton<TimerManager>.GetInstance();
        timers.RegisterTimer("t", 0.5f);
        // The second registration must not replace the first, which the 0.5 read after starting
        // proves. An unstarted timer reads 0 and an unknown name reads -1.
        timers.RegisterTimer("t", 9f);
        Assert.Equal(0f, timers.GetRemainingTime("t"));
        Assert.Equal(-1f, timers.GetRemainingTime("unknown"));

        timers.StartTimer("t");
        Assert.Equal(0.5f, timers.GetRemainingTime("t"));
        Host.Step(12);
        float left = timers.GetRemainingTime("t");
        // Twelve steps take 0.5 down to about 0.3. Starting the timer again while it runs leaves
        // that value unchanged.
        Assert.Equal(0.3f, left, 2);
        timers.StartTimer("t");
        Assert.Equal(left, timers.GetRemainingTime("t"));

        // Twenty more steps run the timer out, and only then does starting it reset it to the full
        // 0.5.
        Host.Step(20);
        Assert.Equal(0f, timers.GetRemainingTime("t"));
        timers.StartTimer("t");
        Assert.Equal(0.5f, timers.GetRemainingTime("t"));
    }

    [Fact]
    public void Bools_UnregisteredReadFalseAndRegisteringTwiceKeepsTheValue()
    {
        JobTests.Quiet();
        var bools = MonoSingleton<BoolManager>.GetInstance();
        bools.SetBool("flag", true);
        // Setting a flag before it is registered has no effect. The first registration returns
        // true and the second returns false, keeping the value already set.
        Assert.False(bools.GetBool("flag"));
        Assert.True(bools.RegisterBool("flag"));
        bools.SetBool("flag", true);
        Assert.False(bools.RegisterBool("flag"));
        Assert.True(bools.GetBool("flag"));
    }

    [Fact]
    public void PlayerStats_ClampAndTheInvincibilityWindowEnds()
    {
        var scene = JobTests.Quiet();
        var stats = scene.player.playerStats;
        // Hp is held between 0 and 5, and StrengValue between 0 and 10.
        stats.Hp = 9;
        Assert.Equal(5, stats.Hp);
        stats.Hp = -2;
        Assert.Equal(0, stats.Hp);
        stats.StrengValue = 11.5f;
        Assert.Equal(10f, stats.StrengValue);
        stats.StrengValue = -1f;
        Assert.Equal(0f, stats.StrengValue);

        stats.Hp = 3;
        stats.beHit = true;
        // After 85 steps the hit flag has been cleared while invincibility still holds. Six more
        // steps end it.
        Host.Step(85);
        Assert.True(stats.isInvincibleTime);
        Assert.False(stats.beHit);
        Host.Step(6);
        Assert.False(stats.isInvincibleTime);
    }

    [Fact]
    public void StatePriorities_UltimateOverridesGroundAndHitAndHpZeroForcesHit()
    {
        var scene = JobTests.Quiet();
        Host.Step(5);
        scene.player.raycastDetection_Player.onGround = true;
        scene.player.playerSkills.isTriggerSkill_CTRL = true;
        scene.player.playerStats.beHit = true;
        Host.Step();
        // The CTRL skill wins over being on the ground and being hit in the same frame.
        Assert.IsType<PlayerState_SkillCTRL>(JobTests.State(scene));

        scene = JobTests.Quiet();
        Host.Step(5);
        // With no input, five steps leave the player falling. Hp at 0 then forces Hit on the next
        // step.
        Assert.IsType<PlayerState_Fall>(JobTests.State(scene));
        scene.player.playerStats.Hp = 0;
        Host.Step();
        Assert.IsType<PlayerState_Hit>(JobTests.State(scene));
    }

    [Fact]
    public void DifficultyLevels_NoneBeforeTheFirstAndTheLastAfterIt()
    {
        var scene = JobTests.Quiet();
        var levels = new List<SOData_GameDifficultyCurve>();
        foreach (var (time, speed) in new[] { (5f, 2f), (10f, 3f) })
        {
            var level = ScriptableObject.CreateInstance<SOData_GameDifficultyCurve>();
            level.sodataTime_GameTime = time;
            level.sodataSpeed_GlobalSpeed = speed;
            levels.Add(level);
        }
        scene.gameManager.Set("difficultyLevels", levels.ToArray());
        scene.gameManager.speed_GlobalSpeed = 1f;
        Host.Step();
        // Game time 0 is before the first level at 5, so the speed stays at 1. Time 7 picks the
        // level at 5 (speed 2), and time 100 picks the last level (speed 3).
        Assert.Equal(1f, scene.gameManager.speed_GlobalSpeed);

        scene.gameManager.gameTime = 7f;
        Host.Step();
        Assert.Equal(2f, scene.gameManager.speed_GlobalSpeed);
        scene.gameManager.gameTime = 100f;
        Host.Step();
        Assert.Equal(3f, scene.gameManager.speed_GlobalSpeed);
    }
}
