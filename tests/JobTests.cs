using System;
using System.Linq;
using TMPro;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// One test per job of the game, run frame by frame on the scene the example builds.
public class JobTests
{
    /// <summary>
    /// Passes spawning: false, so nothing is spawned on its own; the spawning test switches
    /// scene.spawners on itself when it needs them.
    /// </summary>
    internal static GameScene Quiet() => GameScene.Load(spawning: false);

    /// <summary>
    /// Gives whatever Get returns for currentState, typed as object, so tests check it with
    /// Assert.IsType rather than by value.
    /// </summary>
    internal static object State(GameScene scene) => scene.stateMachine.Get("currentState");

    internal static Vector3 PlayerPosition(GameScene scene) => scene.player.transform.position;

    /// <summary>
    /// 90 frames at 1/60 s is 1.5 s, which StartRun shows is enough to fall, land and run.
    /// Asserting Run here makes every test that starts from a landed player fail at once if landing
    /// breaks.
    /// </summary>
    internal static GameScene Landed()
    {
        var scene = Quiet();
        Host.Step(90);
        Assert.IsType<PlayerState_Run>(State(scene));
        return scene;
    }

    /// <summary>
    /// FindGameObjectsWithTag counts only objects active in the hierarchy, so pooled objects that
    /// were switched off are left out.
    /// </summary>
    internal static int Active(string tag) => GameObject.FindGameObjectsWithTag(tag).Length;

    /// <summary>
    /// True if the clip was played at any time on that source, not only in the last call.
    /// </summary>
    static bool Played(AudioSource source, string clip) => source.played.Any(p => p.clip.name == clip);

    [Fact]
    public void StartRun_PlayerFallsLandsAndRuns()
    {
        var scene = Quiet();
        // 10 frames is about 0.17 s; by then the player must already be falling and below y = 2.
        Host.Step(10);
        Assert.IsType<PlayerState_Fall>(State(scene));
        Assert.True(PlayerPosition(scene).y < 2f);

        // With 90 frames in all, the player has landed and shows the RUN animation; 10 more frames
        // of running must raise stamina.
        Host.Step(80);
        Assert.IsType<PlayerState_Run>(State(scene));
        Assert.Equal("RUN", scene.player.ani_kun.AnimationName);
        float stamina = scene.player.playerStats.StrengValue;
        Host.Step(10);
        Assert.True(scene.player.playerStats.StrengValue > stamina);

        // A second of running refills as much at 30 as at 60 frames a second
        scene.player.playerStats.StrengValue = 0;
        // 60 × 1/60 and 30 × 1/30 both add exactly 1 s to Time.time. The two refills can match to
        // three decimals only if the gain is scaled by deltaTime rather than counted per frame.
        Host.Step(60);
        stamina = scene.player.playerStats.StrengValue;
        scene.player.playerStats.StrengValue = 0;
        Host.Step(30, 1f / 30);
        Assert.Equal(stamina, scene.player.playerStats.StrengValue, 3);
    }

    [Fact]
    public void FlyAndShoot_SpaceFliesDropsEggsAndCostsStamina()
    {
        var scene = Landed();
        // Stamina is set to 10 so the flight can last, and Space stays held through every later
        // step until Release.
        scene.player.playerStats.StrengValue = 10;
        Host.Press(KeyCode.Space);
        Host.Step(100);
        Assert.IsType<PlayerState_Fly_Normal>(State(scene));
        // After about 1.67 s of holding Space, the player must be at or under y = 3.61, a cap of
        // 3.5 with 0.11 of slack. It must also have spent more than 4.8 stamina (10 − 1.2 × 4).
        Assert.True(PlayerPosition(scene).y <= 3.5f + 0.11f);
        Assert.True(Active("Bullet_Egg") > 0);
        Assert.True(scene.player.playerStats.StrengValue < 10 - 1.2f * 4);

        // Running dry falls although Space is still held
        for (int i = 0; i < 300 && State(scene) is PlayerState_Fly_Normal; i++) Host.Step();
        // The loop above stops as soon as the state leaves Fly_Normal, or after 300 frames.
        // Stamina must then read exactly 0, not below.
        Assert.IsType<PlayerState_Fall>(State(scene));
        Assert.Equal(0f, scene.player.playerStats.StrengValue);
        // Eggs break on the ground and leave a splash
        Assert.NotNull(UnityEngine.Object.FindObjectOfType<DelayedDeactivation>());

        // With Space still held, restoring stamina brings flight back in one frame, and releasing
        // Space drops to Fall on the next frame.
        scene.player.playerStats.StrengValue = 10;
        Host.Step();
        Assert.IsType<PlayerState_Fly_Normal>(State(scene));
        Host.Release(KeyCode.Space);
        Host.Step();
        Assert.IsType<PlayerState_Fall>(State(scene));
    }

    [Fact]
    public void FlyAndShoot_TouchPathFliesUntilTheTouchEnds()
    {
        var scene = Landed();
        scene.player.playerStats.StrengValue = 10;
        // isMobilePlatform is static and is not reset by loading a scene, so the finally block
        // puts it back for the tests that follow.
        Host.SetMobile(true);
        try
        {
            // The host's touches persist across frames until set again, so Began is seen for one
            // step and Stationary for the next 20.
            Host.SetTouches(new Touch { phase = TouchPhase.Began });
            Host.Step();
            Host.SetTouches(new Touch { phase = TouchPhase.Stationary });
            Host.Step(20);
            Assert.IsType<PlayerState_Fly_Normal>(State(scene));
            Assert.True(PlayerPosition(scene).y > -3f);
            // Ending the touch must end the flight within one frame.
            Host.SetTouches(new Touch { phase = TouchPhase.Ended });
            Host.Step();
            Assert.IsType<PlayerState_Fall>(State(scene));
        }
        finally
        {
            Host.SetMobile(false);
        }
    }

    [Fact]
    public void ScrollAndDifficulty_ObjectsScrollAndLevelsApply()
    {
        var scene = Quiet();
        Host.Step();
        var prop = ObjectPoolManager.Release(scene.props["ZFT"], new Vector3(5, 3, 0));
        Host.Step(60);
        // 60 frames make 1 s, so x must go from 5 to 5 − 3 × 1 = 2, checked to one decimal place.
        Assert.Equal(5f - 3f * 1f, prop.transform.position.x, 1);

        prop.transform.position = new Vector3(-34.99f, 3, 0);
        // One more frame of scrolling carries the prop from -34.99 past the point where it is
        // switched off.
        Host.Step();
        Assert.False(prop.activeSelf);

        // Setting gameTime to 20 and stepping once must copy each checked field of levels[1] into
        // the manager.
        scene.gameManager.gameTime = 20f;
        Host.Step();
        var level = scene.levels[1];
        Assert.Equal(level.sodataSpeed_GlobalSpeed, scene.gameManager.speed_GlobalSpeed);
        Assert.Equal(level.sodataCount_SpawnMissile, scene.gameManager.count_SpawnMissile);
        Assert.Equal(level.sodataMaxTime_SpawnXiaoHeizi, scene.gameManager.maxTime_SpawnXiaoHeizi);
        Assert.Equal(level.sodataMinTime_SpawnEnhancedEgg, scene.gameManager.minTime_SpawnEnhancedEgg);
    }

    [Fact]
    public void Spawning_PoolReusesAndEnemiesWaitThreeSeconds()
    {
        var scene = Quiet();
        Host.Step();
        // After ModifySpawnProbability(0, 100), the spawn checked here must give a coin, placed at
        // x = 12.
        scene.itemSpawner.ModifySpawnProbability(0, 100);
        scene.itemSpawner.SpawnObjectBasedOnProbability();
        var coin = GameObject.FindWithTag("Coin");
        Assert.Equal(12f, coin.transform.position.x);
        coin.SetActive(false);
        // Switching the coin off and spawning again must hand back the same object, leaving
        // exactly one coin in the scene.
        scene.itemSpawner.SpawnObjectBasedOnProbability();
        Assert.Same(coin, GameObject.FindWithTag("Coin"));
        Assert.Single(GameObject.FindGameObjectsWithTag("Coin"));

        // In a fresh scene with only the spawners switched on, no enemy may appear in the first
        // 170 frames (about 2.8 s), and some must be out by 350 frames (about 5.8 s).
        scene = Quiet();
        scene.spawners.SetActive(true);
        Host.Step(170);
        Assert.Equal(0, Active("Enemy"));
        Host.Step(180);
        Assert.True(Active("Enemy") > 0);
    }

    [Fact]
    public void Coins_CoinsScoreAndGroupsComeBackWhole()
    {
        var scene = Quiet();
        Host.Step();
        var stats = scene.player.playerStats;
        // A coin released on the player is taken within one frame: it is switched off, the score
        // goes to 5 and stamina to 1.
        var coin = ObjectPoolManager.Release(scene.coin, PlayerPosition(scene));
        Host.Step();
        Assert.False(coin.activeSelf);
        Assert.Equal(5, scene.gameManager.score);
        Assert.Equal(1f, stats.StrengValue, 3);

        // The group, released one unit left of the player, adds 1 point and 0.2 stamina, and its
        // child at index 1 is the one taken.
        var group = ObjectPoolManager.Release(scene.eggCoin, PlayerPosition(scene) - new Vector3(1, 0, 0));
        Host.Step();
        Assert.Equal(6, scene.gameManager.score);
        Assert.Equal(1.2f, stats.StrengValue, 3);
        Assert.False(group.transform.GetChild(1).gameObject.activeSelf);

        // Once the whole group is off, the pool must return the same group with all three children
        // back on, at local x 0, 1 and 2.
        group.SetActive(false);
        Assert.Same(group, ObjectPoolManager.Release(scene.eggCoin, new Vector3(8, 3, 0)));
        for (int i = 0; i < 3; i++)
        {
            Assert.True(group.transform.GetChild(i).gameObject.activeSelf);
            Assert.Equal(i, group.transform.GetChild(i).localPosition.x);
        }
    }

    [Fact]
    public void Enemies_EggScoresOnceAndEnemyHurtsPlayer()
    {
        var scene = Landed();
        // Two eggs hit the same enemy one frame apart. A total of 10 means the second hit scores
        // nothing, and the enemy must then show DEAD.
        var enemy = ObjectPoolManager.Release(scene.enemy, new Vector3(5, -3.5f, 0));
        var animation = enemy.transform.GetChild(0).GetComponent<Spine.Unity.SkeletonAnimation>();
        ObjectPoolManager.Release(scene.egg, enemy.transform.position);
        Host.Step();
        ObjectPoolManager.Release(scene.egg, enemy.transform.position);
        Host.Step();
        Assert.Equal(10, scene.gameManager.score);
        Assert.Equal("DEAD", animation.AnimationName);

        // An enemy on the player costs one of its 3 Hp and starts invincibility; a second enemy
        // during that time leaves Hp at 2.
        ObjectPoolManager.Release(scene.enemy, PlayerPosition(scene));
        Host.Step();
        Assert.Equal(2, scene.player.playerStats.Hp);
        Assert.True(scene.player.playerStats.isInvincibleTime);
        ObjectPoolManager.Release(scene.enemy, PlayerPosition(scene));
        Host.Step(2);
        Assert.Equal(2, scene.player.playerStats.Hp);
    }

    [Fact]
    public void Missiles_MissileHurtsAndTextMissileIsOneColour()
    {
        var scene = Landed();
        var missile = ObjectPoolManager.Release(scene.missile, new Vector3(8, 2, 0));
        // The text segments and colours are read from the prefab's TextGenerator through Get; each
        // letter is a child object with its own TextMeshPro.
        var segments = scene.missile.GetComponent<TextGenerator>().Get("sodata_FontMissileText") as SOData_FontMissileTextString;
        var colours = (Color[])scene.missile.GetComponent<TextGenerator>().Get("fontMissileColors");
        var letters = Enumerable.Range(0, missile.transform.childCount).Select(i => missile.transform.GetChild(i).GetComponent<TextMeshPro>()).ToList();
        // Joined in child order, the letters must spell one whole segment. All letters must share
        // the first letter's colour, and that colour must be one of the set.
        Assert.Contains(string.Concat(letters.Select(l => l.text)), segments.sodata_InputTextSegments);
        Assert.Contains(letters[0].color, colours);
        Assert.All(letters, l => Assert.Equal(letters[0].color, l.color));

        // A missile gains the same speed in a second at 60 and at 30 frames a second
        var moving = ObjectPoolManager.Release(scene.missile, new Vector3(20, 2, 0)).GetComponent<Controller_FontMissileObstacle>();
        // The speed gained between seconds one and two must equal the speed reached in the first
        // second. For example, if the first second leaves 4, the next must leave 8, so the gain is
        // per second and not per frame.
        Host.Step(60);
        var atSixty = (float)moving.Get("moveSpeed");
        Host.Step(30, 1f / 30);
        Assert.Equal(atSixty, (float)moving.Get("moveSpeed") - atSixty, 3);

        // Moved onto the player, the missile is switched off within one frame, costs 1 of 3 Hp and
        // starts invincibility.
        missile.transform.position = PlayerPosition(scene);
        Host.Step();
        Assert.False(missile.activeSelf);
        Assert.Equal(2, scene.player.playerStats.Hp);
        Assert.True(scene.player.playerStats.isInvincibleTime);
    }

    [Fact]
    public void HitAndGameOver_HitReturnsToFallAndDeathShowsThePanel()
    {
        var scene = Landed();
        // Two frames after a missile is released on the player, the state is Hit with the HIT
        // animation; it must give way to Fall within 60 frames.
        ObjectPoolManager.Release(scene.missile, PlayerPosition(scene));
        Host.Step(2);
        Assert.IsType<PlayerState_Hit>(State(scene));
        Assert.Equal("HIT", scene.player.ani_kun.AnimationName);
        for (int i = 0; i < 60 && State(scene) is PlayerState_Hit; i++) Host.Step();
        Assert.IsType<PlayerState_Fall>(State(scene));

        // Invincibility from the first hit is cleared by hand so that the next missile counts.
        // With Hp at 1, that missile takes the player to 0 and plays die, but no panel is shown
        // yet.
        scene.gameManager.score = 42;
        scene.player.playerStats.isInvincibleTime = false;
        scene.player.playerStats.Hp = 1;
        ObjectPoolManager.Release(scene.missile, PlayerPosition(scene));
        Host.Step(2);
        Assert.IsType<PlayerState_Hit>(State(scene));
        Assert.Equal(0, scene.player.playerStats.Hp);
        Assert.True(Played(scene.audioManager.audioSource_SFX, "die"));
        Assert.Null(UnityEngine.Object.FindObjectOfType<OverPanel>());

        // 121 more frames, about 2 s, bring the panel under the object named Top with the score in
        // its text, and Hp reads 5 again.
        Host.Step(121);
        var panel = UnityEngine.Object.FindObjectOfType<OverPanel>();
        Assert.Equal("Top", panel.transform.parent.name);
        Assert.Contains("42", panel.GetComponent<TextMeshPro>().text);
        Assert.Equal(5, scene.player.playerStats.Hp);

        // A second game over shows its own score on the panel that is still shown
        scene.gameManager.score = 77;
        scene.player.playerStats.isInvincibleTime = false;
        scene.player.playerStats.Hp = 1;
        ObjectPoolManager.Release(scene.missile, PlayerPosition(scene));
        // 123 frames are the 2 frames of the hit plus the 121 of the wait, and the same panel
        // object must now show 77.
        Host.Step(123);
        Assert.Contains("77", panel.GetComponent<TextMeshPro>().text);
    }

    [Fact]
    public void Hud_HeartsBarAndLetterIcons()
    {
        var scene = Quiet();
        Host.Step();
        // There is one heart child per Hp: 3 at the start, and 2 one frame after Hp is set to 2.
        Assert.Equal(3, scene.heartsContainer.childCount);
        scene.player.playerStats.Hp = 2;
        Host.Step();
        Assert.Equal(2, scene.heartsContainer.childCount);

        // With stamina at 10, the bar must be partly filled, between 0.2 and 0.99, after 10
        // frames.
        scene.player.playerStats.StrengValue = 10;
        Host.Step(10);
        Assert.InRange(scene.staminaBar.fillAmount, 0.2f, 0.99f);

        // Only the icon for the letter gained turns on, index 2 for GetEnhanced_R here; icon 0
        // stays off.
        Assert.False(scene.letterIcons[2].activeSelf);
        scene.player.playerSkills.GetEnhanced_R = true;
        Host.Step();
        Assert.True(scene.letterIcons[2].activeSelf);
        Assert.False(scene.letterIcons[0].activeSelf);
    }

    [Fact]
    public void Attract_EggsHomeInOnThePlayer()
    {
        var scene = Landed();
        // The coin starts at y = 3. The ZFT prop taken on the player turns on Attract, which must
        // pull the coin below y = 1.5 within 30 frames (0.5 s).
        var coin = ObjectPoolManager.Release(scene.coin, new Vector3(5, 3, 0));
        ObjectPoolManager.Release(scene.props["ZFT"], PlayerPosition(scene));
        Host.Step(30);
        Assert.True(scene.player.playerSkills.isTriggerSkill_Attract);
        Assert.True(coin.transform.position.y < 1.5f);
        // After 300 more frames, which is 5 s, Attract must be off again.
        Host.Step(300);
        Assert.False(scene.player.playerSkills.isTriggerSkill_Attract);
    }

    [Fact]
    public void BasketballSprint_FasterWorldBasketballsAndNoDamage()
    {
        var scene = Landed();
        // One frame after the Basketball prop is taken, the skill must be on.
        ObjectPoolManager.Release(scene.props["Basketball"], PlayerPosition(scene));
        Host.Step();
        Assert.True(scene.player.playerSkills.isTriggerSkill_BasketBallSkill);
        var prop = ObjectPoolManager.Release(scene.props["Overalls"], new Vector3(5, 3, 0));
        var obstacle = ObjectPoolManager.Release(scene.indoorObstacle, new Vector3(8, PlayerPosition(scene).y, 0));
        // Over 30 frames (0.5 s), the prop moves 3 × 2 × 0.5 = 3 units, from 5 to 2. That is twice
        // the scroll of 3 a second checked in ScrollAndDifficulty.
        Host.Step(30);
        Assert.Equal(5f - 3f * 2f * 0.5f, prop.transform.position.x, 1);
        Assert.True(Active("Bullet_Basketball") > 0);

        // During the sprint, a missile on the player leaves Hp at 3.
        ObjectPoolManager.Release(scene.missile, PlayerPosition(scene));
        Host.Step();
        Assert.Equal(3, scene.player.playerStats.Hp);

        // The obstacle ahead must be hit into flight within 60 frames. It must still be on after
        // 50 more frames and off after 12 frames beyond that.
        var flyObstacle = obstacle.GetComponent<Controller_FlyObstacle>();
        for (int i = 0; i < 60 && !flyObstacle.isHitFly; i++) Host.Step();
        Assert.True(flyObstacle.isHitFly);
        Host.Step(50);
        Assert.True(obstacle.activeSelf);
        Host.Step(12);
        Assert.False(obstacle.activeSelf);
    }

    [Fact]
    public void Microphone_WaveGrowsAndTurnsThreatsIntoEggs()
    {
        var scene = Landed();
        ObjectPoolManager.Release(scene.props["Microphone"], PlayerPosition(scene));
        // Ten frames after the microphone is taken, a wave tagged Bullet_MicrophoneSoundWave is
        // out and has grown past a scale of 0.6.
        Host.Step(10);
        var wave = GameObject.FindWithTag("Bullet_MicrophoneSoundWave");
        Assert.True(wave.transform.localScale.x > 0.6f);

        // An enemy and a missile are placed just beside the wave. One frame later the missile is
        // off, exactly one coin is active and the enemy's child at index 1 is on.
        var enemy = ObjectPoolManager.Release(scene.enemy, wave.transform.position + new Vector3(0.4f, 0, 0));
        var missile = ObjectPoolManager.Release(scene.missile, wave.transform.position + new Vector3(0.5f, 0.8f, 0));
        Host.Step();
        Assert.False(missile.activeSelf);
        Assert.Equal(1, Active("Coin"));
        Assert.True(enemy.transform.GetChild(1).gameObject.activeSelf);
        // The enemy must not hurt the player during the next second, and the wave must be off 120
        // frames after that.
        Host.Step(60);
        Assert.Equal(3, scene.player.playerStats.Hp);
        Host.Step(120);
        Assert.False(wave.activeSelf);
    }

    [Fact]
    public void Overalls_AddOneHpUpToTheMax()
    {
        var scene = Landed();
        // Overalls raise Hp from 3 to 4 with the get_hp sound; at 5, a second pair leaves Hp at 5.
        ObjectPoolManager.Release(scene.props["Overalls"], PlayerPosition(scene));
        Host.Step();
        Assert.Equal(4, scene.player.playerStats.Hp);
        Assert.True(Played(scene.audioManager.audioSource_SFX, "get_hp"));
        scene.player.playerStats.Hp = 5;
        ObjectPoolManager.Release(scene.props["Overalls"], PlayerPosition(scene));
        Host.Step();
        Assert.Equal(5, scene.player.playerStats.Hp);
    }

    [Fact]
    public void Ultimate_AllSkillsThenEverythingRestored()
    {
        var scene = Landed();
        var skills = scene.player.playerSkills;
        // All four letters are released on the player at once. Three frames later the CTRL state
        // must hold, with Attract and the basketball skill on as well.
        foreach (var letter in new[] { "C", "T", "R", "L" })
            ObjectPoolManager.Release(scene.props[letter], PlayerPosition(scene));
        Host.Step(3);
        Assert.IsType<PlayerState_SkillCTRL>(State(scene));
        Assert.True(skills.isTriggerSkill_CTRL && skills.isTriggerSkill_Attract && skills.isTriggerSkill_BasketBallSkill);
        // The player is moved to exactly (-5, 0), kun is hidden, one of the two skill tracks
        // plays, the normal BGM stops and the background's last trigger is start.
        Assert.Equal(-5f, PlayerPosition(scene).x);
        Assert.Equal(0f, PlayerPosition(scene).y);
        Assert.False(scene.kun.activeSelf);
        Assert.True(Played(scene.audioManager.audioSource_SkillBGM, "skill_track_1") || Played(scene.audioManager.audioSource_SkillBGM, "skill_track_2"));
        Assert.False(scene.audioManager.audioSource_BGM.isPlaying);
        Assert.Equal("start", scene.skillBackground.triggers.Last());

        int score = scene.gameManager.score;
        // During the skill, a coin at (5, 3), away from the player, is taken in one frame and adds
        // 2 points.
        var coin = ObjectPoolManager.Release(scene.coin, new Vector3(5, 3, 0));
        Host.Step();
        Assert.False(coin.activeSelf);
        Assert.Equal(score + 2, scene.gameManager.score);

        // The loop waits up to 400 frames for the skill to end, then one more frame lets the state
        // settle. After that, every letter, icon, sound and background must be back as before.
        for (int i = 0; i < 400 && skills.isTriggerSkill_CTRL; i++) Host.Step();
        Host.Step();
        Assert.IsType<PlayerState_Fall>(State(scene));
        Assert.False(skills.GetEnhanced_C || skills.GetEnhanced_T || skills.GetEnhanced_R || skills.GetEnhanced_L);
        Assert.True(scene.kun.activeSelf);
        Assert.True(scene.audioManager.audioSource_BGM.isPlaying);
        Assert.Equal("finish", scene.skillBackground.triggers.Last());
        Assert.False(scene.bigSkill.activeSelf);
        Assert.All(scene.letterIcons, icon => Assert.False(icon.activeSelf));
    }

    [Fact]
    public void Backgrounds_ThresholdsSwitchOutdoorAndBack()
    {
        var scene = Quiet();
        // The material offset of the first indoor child must move forward during 10 frames.
        var picture = scene.indoor.transform.GetChild(0).GetComponent<SpriteRenderer>().material;
        Host.Step(10);
        Assert.True(picture.mainTextureOffset.x > 0);

        // Reaching SwitchScore turns outdoor on within one frame. After 360 more frames (6 s), the
        // outdoor background must sit at x 0, to whole units, and the indoor one at 45.5.
        scene.gameManager.score = GameScene.SwitchScore;
        Host.Step();
        Assert.True(scene.gameManager.isOnOutdoor);
        Host.Step(360);
        Assert.Equal(0f, scene.outdoor.transform.position.x, 0);
        Assert.Equal(45.5f, scene.indoor.transform.position.x);

        // Ten seconds of spawning outdoors must give only flying obstacles whose names begin with
        // Obstacle_Outdoor. StartsWith allows for a suffix such as the (Clone) that Instantiate
        // adds.
        scene.spawners.SetActive(true);
        Host.Step(600);
        var obstacles = GameObject.FindGameObjectsWithTag("Missile").Where(m => m.GetComponent<Controller_FlyObstacle>() != null).ToList();
        Assert.NotEmpty(obstacles);
        Assert.All(obstacles, o => Assert.StartsWith("Obstacle_Outdoor", o.name));

        // Twice SwitchScore switches back indoors within one frame.
        scene.gameManager.score = GameScene.SwitchScore * 2;
        Host.Step();
        Assert.False(scene.gameManager.isOnOutdoor);
    }

    [Fact]
    public void Audio_RandomPickAndSeparateVolumes()
    {
        var scene = Quiet();
        var audio = scene.audioManager;
        var clips = new[] { new AudioClip { name = "a" }, new AudioClip { name = "b" } };
        // Each clip is wrapped as AudioData at volume 0.5; whichever clip is picked must be the
        // last entry on the SFX source, at 0.5.
        audio.PlayRandomSFX(clips.Select(c => new AudioData { audioClip = c, audioVolume = 0.5f }).ToArray());
        Assert.Contains(audio.audioSource_SFX.played.Last().clip, clips);
        Assert.Equal(0.5f, audio.audioSource_SFX.played.Last().volume);

        // ChangeSoundValue sets the SFX and skill music sources but leaves BGM at 1, and BGMValue
        // then sets BGM only.
        audio.ChangeSoundValue(0.3f);
        Assert.Equal(0.3f, audio.audioSource_SFX.volume);
        Assert.Equal(0.3f, audio.audioSource_SkillBGM.volume);
        Assert.Equal(1f, audio.audioSource_BGM.volume);
        audio.BGMValue(0.7f);
        Assert.Equal(0.7f, audio.audioSource_BGM.volume);
        Assert.Equal(0.3f, audio.audioSource_SFX.volume);
    }
}
