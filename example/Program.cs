using System;
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;

/// <summary>
/// The host: loads the game's scene on the engine stand-in, feeds Space or a touch during the held
/// spans, steps 60 frames a second and prints what happens.
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        float seconds = 30;
        var spans = new List<(float from, float to)>();
        bool touch = false;
        for (int i = 0; i < args.Length; i++)
        {
            switch (args[i])
            {
                case "--seconds": seconds = float.Parse(args[++i]); break;
                case "--seed": UnityEngine.Random.InitState(int.Parse(args[++i])); break;
                case "--touch": touch = true; break;
                case "--hold":
                    foreach (var span in args[++i].Split(','))
                    {
                        var ends = span.Split('-');
                        spans.Add((float.Parse(ends[0]), float.Parse(ends[1])));
                    }
                    break;
                default: throw new ArgumentException("unknown option " + args[i]);
            }
        }

        var scene = GameScene.Load();
        Host.SetMobile(touch);
        var sources = new[] { scene.audioManager.audioSource_SFX, scene.audioManager.audioSource_BGM, scene.audioManager.audioSource_SkillBGM };
        var heard = new int[sources.Length];
        bool outdoor = false;
        string panelText = null;
        int frames = (int)Math.Round(seconds * 60);
        for (int frame = 1; frame <= frames; frame++)
        {
            float t = frame / 60f;
            bool held = spans.Any(s => t > s.from && t <= s.to);
            bool first = spans.Any(s => t > s.from && t - 1 / 60f <= s.from), last = spans.Any(s => t <= s.to && t + 1 / 60f > s.to);
            if (touch)
            {
                Host.SetTouches(held ? new[] { new Touch { phase = first ? TouchPhase.Began : last ? TouchPhase.Ended : TouchPhase.Stationary } } : new Touch[0]);
            }
            else if (held)
            {
                Host.Press(KeyCode.Space);
            }
            else
            {
                Host.Release(KeyCode.Space);
            }

            Host.Step();

            for (int i = 0; i < sources.Length; i++)
            {
                for (; heard[i] < sources[i].played.Count; heard[i]++)
                {
                    Console.WriteLine($"{t,6:F2}s  sound  {sources[i].name}: {sources[i].played[heard[i]].clip.name}");
                }
            }
            if (scene.gameManager.isOnOutdoor != outdoor)
            {
                outdoor = scene.gameManager.isOnOutdoor;
                Console.WriteLine($"{t,6:F2}s  background switches to {(outdoor ? "outdoor" : "indoor")} at score {scene.gameManager.score}");
            }
            var panel = UnityEngine.Object.FindObjectOfType<OverPanel>();
            string text = panel == null ? null : panel.GetComponent<TextMeshPro>().text;
            if (text != panelText && text != null)
            {
                Console.WriteLine($"{t,6:F2}s  panel  {panel.name} under {panel.transform.parent.name}: {text.Replace("\n", " | ")}");
            }
            panelText = text;
            if (frame % 60 == 0)
            {
                Console.WriteLine(Status(scene, t));
            }
        }
    }

    static string Status(GameScene scene, float t)
    {
        var game = scene.gameManager;
        var player = scene.player;
        var skills = player.playerSkills;
        int level = scene.levels.Count(l => game.gameTime >= l.sodataTime_GameTime);
        string letters = string.Concat(new[] { skills.GetEnhanced_C, skills.GetEnhanced_T, skills.GetEnhanced_R, skills.GetEnhanced_L }
            .Select((got, i) => got ? "CTRL"[i].ToString() : "-"));
        var on = new List<string>();
        if (skills.isTriggerSkill_Attract) on.Add("attract");
        if (skills.isTriggerSkill_BasketBallSkill) on.Add("sprint");
        if (skills.isTriggerSkill_CTRL) on.Add("ultimate");
        var missiles = GameObject.FindGameObjectsWithTag("Missile");
        int obstacles = missiles.Count(m => m.GetComponent<Controller_FlyObstacle>() != null);
        int Count(params string[] tags) => tags.Sum(tag => GameObject.FindGameObjectsWithTag(tag).Length);
        return $"{t,6:F2}s  {scene.stateMachine.Get("currentState").GetType().Name,-22} y {player.transform.position.y,5:F2}"
            + $"  hp {player.playerStats.Hp}  stamina {player.playerStats.StrengValue,5:F2}  score {game.score,4}"
            + $"  level {level} speed {game.speed_GlobalSpeed:F1}  {(game.isOnOutdoor ? "outdoor" : "indoor ")}  letters {letters}"
            + $"  skills [{string.Join(",", on)}]  hearts {scene.heartsContainer.childCount}  bar {scene.staminaBar.fillAmount:F2}"
            + $"  | coins {Count("Coin", "SmallCoim")} enemies {Count("Enemy")} cues {Count("BubbleCue")} missiles {missiles.Length - obstacles} obstacles {obstacles}"
            + $" props {Count("EnhancedProps_ZFT", "EnhancedProps_Overalls", "EnhancedProps_Microphone", "EnhancedProps_Basketball")}"
            + $" letters {Count("EnhancedProps_C", "EnhancedProps_T", "EnhancedProps_R", "EnhancedProps_L")} eggs {Count("Bullet_Egg")}"
            + $" waves {Count("Bullet_MicrophoneSoundWave")} basketballs {Count("Bullet_Basketball")}";
    }
}
