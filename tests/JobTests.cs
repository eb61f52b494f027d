using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.AI;
using Xunit;
using ZombieDriveGame;
using ZombieDriveGame.Types;

// The engine stand-in holds static state, as the engine does.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each fact gets a new instance of this class, so the constructor runs before every fact.
/// </summary>
public class JobTests
{
    public JobTests()
    {
        Application.LoadLevel("Test");
    }

    static void Frames(int count)
    {
        for (int i = 0; i < count; i++)
        {
            Engine.Frame();
        }
    }

    static PlayerDataManger Launch()
    {
        // A second manager reads the stored prefs again, as the next start of the game would.
        PlayerDataManger launch = new GameObject().AddComponent<PlayerDataManger>();
        launch.Init();
        return launch;
    }

    [Fact]
    public void TimeStringSplitsSeconds()
    {
        // 3725 s is 1 h 2 min 5 s. The second argument keeps that many fields from the right, so 2
        // gives "02:05".
        Assert.Equal("01:02:05", Cyvotor_GameTool.TimeString(3725));
        Assert.Equal("02:05", Cyvotor_GameTool.TimeString(3725, 2));
        Assert.Equal("05", Cyvotor_GameTool.TimeString(3725, 1));
    }

    [Fact]
    public void PlayerStatsStartClampAndReload()
    {
        // Clears values left in the prefs file by an earlier run, so the defaults are what is
        // read.
        PlayerPrefs.DeleteAll();
        PlayerDataManger data = PlayerDataManger.inter;
        Assert.Equal(new[] { 5, 1600, 6, 1 }, new[] { data.energy, data.gold, data.diamond, data.level });
        Assert.Equal(1600, PlayerPrefs.GetInt("PlayerGold"));
        Assert.True(data.isFullEnergy);

        // Energy is expected to be held between 0 and 5. So 8 is stored as 5, −2 as 0, and only 5
        // counts as full.
        data.energy = 8;
        Assert.Equal(5, PlayerPrefs.GetInt("PlayerEnergy"));
        data.energy = -2;
        Assert.Equal(0, PlayerPrefs.GetInt("PlayerEnergy"));
        Assert.False(data.isFullEnergy);
        data.gold = 250;
        data.diamond = -1;
        data.level = 3;

        PlayerDataManger later = Launch();
        // The diamond count of −1 is expected back as 0.
        Assert.Equal(new[] { 0, 250, 0, 3 }, new[] { later.energy, later.gold, later.diamond, later.level });
    }

    [Fact]
    public void VideoRewardsAreDailyAndLimited()
    {
        PlayerPrefs.DeleteAll();
        PlayerDataManger data = Launch();
        // The total so far is 4 + 5 = 9, which still allows a reward. One more makes 10, which
        // must not.
        data.playerNewDayData.videoGetEnergy = 4;
        data.playerNewDayData.videoGetGold = 5;
        Assert.True(data.canGetVideoReward);
        data.playerNewDayData.videoGetDiamond = 1;
        Assert.False(data.canGetVideoReward);
        data.Save();

        PlayerDataManger sameDay = Launch();
        Assert.Equal(4, sameDay.playerNewDayData.videoGetEnergy);
        Assert.Equal(10, sameDay.playerNewDayData.getTotal);

        // A last day of yesterday makes the next launch a new day, which must reset all counts to
        // zero.
        PlayerPrefs.SetString("TimeMangerLastDay", DateTime.Today.AddDays(-1).ToString("yyyy-MM-dd"));
        PlayerDataManger newDay = Launch();
        Assert.Equal(0, newDay.playerNewDayData.getTotal);
        Assert.True(newDay.canGetVideoReward);
    }

    [Fact]
    public void BootInitialisesAdsAndLoadsMainMenu()
    {
        var output = new StringWriter();
        // Captures console output so the ad message can be looked for.
        Console.SetOut(output);
        new GameObject().AddComponent<InitScene>();
        Engine.Frame();
        Assert.Contains("ads initialised", output.ToString());
        Assert.Equal("MainMenu", Application.loadedLevelName);
    }

    [Fact]
    public void MenuZombieWalksIdlesAndSetsOutAgain()
    {
        var zombie = new GameObject("Zombie");
        NavMeshAgent agent = zombie.AddComponent<NavMeshAgent>();
        // A speed of 0 keeps the zombie short of its target in the first frame, so the destination
        // can be read before arrival.
        agent.speed = 0;
        zombie.AddComponent<MainMenu_ZombieController>();
        Animation animation = new GameObject().AddComponent<Animation>();
        animation.transform.parent = zombie.transform;

        // The frame in which the path is asked for it is still pending: no arrival yet.
        Engine.Frame();
        Vector3 target = agent.destination;
        Assert.Equal("walk", animation.playing);
        Assert.InRange(target.x, -6, 6);
        Assert.InRange(target.z, -66, 50);
        Assert.Equal(0, target.y);

        // This speed covers any target in one frame.
        agent.speed = 10000;
        Engine.Frame();
        Assert.Equal("idle", animation.playing);
        Assert.Equal(target, zombie.transform.position);

        float arrived = Time.time;
        // Stops at 11 s, so a zombie that never sets out fails the test instead of looping
        // forever. The bound of 10.1 leaves a few frames of slack.
        while (animation.playing == "idle" && Time.time - arrived < 11)
        {
            Engine.Frame();
        }
        Assert.Equal("walk", animation.playing);
        Assert.InRange(Time.time - arrived, 0, 10.1f);
    }

    [Fact]
    public void MenuSoundPlaysClipsAfterItsInterval()
    {
        var speaker = new GameObject();
        AudioSource source = speaker.AddComponent<AudioSource>();
        MainMenu_ZombieRandomPlaySound sound = speaker.AddComponent<MainMenu_ZombieRandomPlaySound>();
        sound.audios = new[] { new AudioClip { name = "groan" }, new AudioClip { name = "growl" } };
        sound.minTime = sound.maxTime = 1;

        // The car test shows speed 10 moving 0.2 a frame, which puts a frame at 0.02 s. 45 frames
        // are then 0.9 s, short of the 1 s interval, and 55 frames are 1.1 s, past it.
        Frames(45);
        Assert.Null(source.clip);
        Frames(10);
        Assert.Contains(source.clip, sound.audios);
        source.clip = null;
        // After a play, the next clip is expected only after another full second of 50 frames.
        Frames(50);
        Assert.Contains(source.clip, sound.audios);
    }

    [Fact]
    public void DriveGameSpawnsAheadOfTheCar()
    {
        var car = new GameObject("Car").AddComponent<HR_PlayerHandler>();
        car.speed = 10;
        new GameObject().AddComponent<HR_GamePlayHandler>().player = car.gameObject;
        var zombie = new Spawn { spawnObject = new GameObject("Zombie").transform, spawnChance = 3, spawnGap = 3 };
        var barrier = new Spawn { spawnObject = new GameObject("Barrier").transform, spawnChance = 1 };
        ZDGGameController game = new GameObject().AddComponent<ZDGGameController>();
        game.spawnObstacles = new[] { zombie, barrier };
        game.spawnPickups = new[] { new GameObject("Coin").transform, new GameObject("Gem").transform };
        game.spawnPickupRate = 2;

        Engine.Frame();
        Assert.Same(car, game.playerObject);
        Assert.Equal(ZDGGameController.GameStatus.Gaming, game.getGameStatus);
        // Spawn chances of 3 and 1 put the zombie three times and the barrier once in the weighted
        // list.
        Assert.Equal(new[] { zombie, zombie, zombie, barrier }, game.spawnObstaclesList);

        Frames(50);
        // Nothing is expected to spawn in the first second.
        Assert.DoesNotContain(Engine.scene, go => go.name.EndsWith("(Clone)"));

        var spawned = new System.Collections.Generic.List<(string name, float carZ)>();
        while (spawned.Count < 9)
        {
            int before = Engine.scene.Count;
            Engine.Frame();
            foreach (GameObject go in Engine.scene.Skip(before))
            {
                Assert.InRange(go.transform.position.x, -2, 2);
                Assert.Equal(car.transform.position.z + 20, go.transform.position.z);
                spawned.Add((go.name, car.transform.position.z));
            }
        }
        string[] names = spawned.Select(s => s.name.Replace("(Clone)", "")).ToArray();
        // With a pickup rate of 2, every third spawn is a pickup, and pickups take Coin and Gem in
        // turn.
        Assert.Equal(new[] { "Coin", "Gem", "Coin" }, new[] { names[2], names[5], names[8] });
        Assert.DoesNotContain(names.Where((name, i) => i % 3 != 2), name => name != "Zombie" && name != "Barrier");
        for (int i = 1; i < spawned.Count; i++)
        {
            // The car drives 0.2 a frame; the gap, counted in distance, is 1 to 2 plus a zombie's 3.
            float gap = names[i - 1] == "Zombie" ? 3 : 0;
            Assert.InRange(spawned[i].carZ - spawned[i - 1].carZ, 1 + gap + 0.19f, 2 + gap + 0.41f);
        }
    }

    class Holder : Cyvotor_SingletonObject<Holder>
    {
    }

    [Fact]
    public void SingletonsHoldTheirInstance()
    {
        ZDGGameController game = new GameObject().AddComponent<ZDGGameController>();
        Assert.Same(game, ZDGGameController.instance);
        game.Hide();
        Assert.False(game.gameObject.activeSelf);
        game.Show();
        Assert.True(game.gameObject.activeSelf);

        Holder holder = new GameObject().AddComponent<Holder>();
        // Unlike ZDGGameController, this singleton holds nothing until SetInstance is called.
        Assert.Null(Holder.instance);
        holder.SetInstance(holder);
        Assert.Same(holder, Holder.instance);
    }

    [Fact]
    public void HitZombieDiesAndFliesOff()
    {
        var output = new StringWriter();
        Console.SetOut(output);
        var zombie = new GameObject("Zombie");
        zombie.AddComponent<Cyvotor_Zombie>();
        zombie.AddComponent<Collider>();
        Animator animator = new GameObject().AddComponent<Animator>();
        animator.transform.parent = zombie.transform;
        var car = new GameObject("Car").AddComponent<Collider>();
        // The car collider overlaps the zombie at the origin, so the hit comes in the first frame.
        // The zombie is then expected to fly up and away from the car along z.
        car.transform.position = new Vector3(0, 0, -0.5f);

        Engine.Frame();
        Assert.Equal("death", animator.playing);
        Assert.StartsWith("Zombie", output.ToString());
        Frames(10);
        Assert.True(zombie.transform.position.y > 1);
        Assert.True(zombie.transform.position.z > 2);
    }

    [Fact]
    public void TriggerReachesItsHandlerOrIsIgnored()
    {
        Cyvotor_OnTriggerEnter relay = new GameObject().AddComponent<Cyvotor_OnTriggerEnter>();
        relay.gameObject.AddComponent<Collider>();
        Collider other = new GameObject().AddComponent<Collider>();
        // Overlaps while no handler is set, and this frame must pass without a throw.
        Engine.Frame();

        Collider got = null;
        relay.onTraiggerEnter = hit => got = hit;
        // Moving away and back makes the overlap start again, so it counts as a new enter.
        other.transform.position = new Vector3(5, 0, 0);
        Engine.Frame();
        other.transform.position = new Vector3(0, 0.5f, 0);
        Engine.Frame();
        Assert.Same(other, got);
    }
}
