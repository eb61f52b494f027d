// Stands in for the engine's player: builds each scene from the game's own classes (the scenes are
// engine files, not here), loads the one asked for, and plays it for some seconds of game time,
// printing each live object's name and position once a second in place of a renderer.
// dotnet run --project stubs/Player -- [Init|MainMenu|ZombieDrive] [seconds]
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.AI;
using ZombieDriveGame;
using ZombieDriveGame.Types;

static void Level(string name, Action build)
{
    // As the editor's scene view would, a loaded scene is sent OnDrawGizmos once.
    Engine.levels[name] = () =>
    {
        build();
        Engine.Send("OnDrawGizmos");
    };
}

static GameObject Child(GameObject parent, string name)
{
    var child = new GameObject(name);
    child.transform.parent = parent.transform;
    return child;
}

Level("Init", () => new GameObject("InitScene").AddComponent<InitScene>());

Level("MainMenu", () =>
{
    for (int i = 1; i <= 3; i++)
    {
        var zombie = new GameObject("Zombie" + i);
        zombie.transform.position = new Vector3(i * 3 - 6, 0, 0);
        zombie.AddComponent<NavMeshAgent>();
        zombie.AddComponent<MainMenu_ZombieController>();
        Child(zombie, "Zombie" + i + " model").AddComponent<Animation>();
    }
    var sounds = new GameObject("ZombieSounds");
    sounds.AddComponent<AudioSource>();
    sounds.AddComponent<MainMenu_ZombieRandomPlaySound>().audios = new[]
    {
        new AudioClip { name = "groan1" }, new AudioClip { name = "groan2" }, new AudioClip { name = "groan3" }
    };
});

Level("ZombieDrive", () =>
{
    var car = new GameObject("PlayerCar");
    car.AddComponent<HR_PlayerHandler>().speed = 10;
    car.AddComponent<Collider>();
    new GameObject("GamePlayHandler").AddComponent<HR_GamePlayHandler>().player = car;

    // The originals that the controller clones wait under an inactive object, as prefabs would.
    var prefabs = new GameObject("Prefabs");
    prefabs.SetActive(false);
    GameObject zombie = Child(prefabs, "Zombie");
    zombie.AddComponent<Cyvotor_Zombie>();
    zombie.AddComponent<Collider>();
    Child(zombie, "Zombie model").AddComponent<Animator>();
    GameObject barrier = Child(prefabs, "Barrier");
    GameObject pickup = Child(prefabs, "Pickup");

    ZDGGameController game = new GameObject("GameController").AddComponent<ZDGGameController>();
    game.spawnObstacles = new[]
    {
        new Spawn { spawnObject = zombie.transform, spawnChance = 3, spawnGap = 2 },
        new Spawn { spawnObject = barrier.transform, spawnChance = 1, spawnGap = 4 }
    };
    game.spawnPickups = new[] { pickup.transform };
    game.spawnPickupRate = 5;
});

string level = args.Length > 0 ? args[0] : "Init";
float seconds = args.Length > 1 ? float.Parse(args[1], CultureInfo.InvariantCulture) : 30;
int framesPerSecond = (int)Math.Round(1 / Time.deltaTime);

Application.LoadLevel(level);
for (int frame = 1; frame <= seconds * framesPerSecond; frame++)
{
    Engine.Frame();
    if (frame % framesPerSecond == 0)
    {
        Console.WriteLine(FormattableString.Invariant($"-- {Application.loadedLevelName} at {Time.time:F0} s"));
        foreach (GameObject go in Engine.scene)
        {
            if (go.activeSelf)
            {
                Console.WriteLine("   " + go.name + " " + go.transform.position);
            }
        }
    }
}
