// The start: does the engine's part for one scene built from the project's own classes (no scene
// files; clips are blank placeholders), runs 20 s of frames at 1/60 s and prints a line a second.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

Random.InitState(3);
AudioClip blank = new AudioClip();

GameObject managers = new GameObject("managers");
enemyManager waves = managers.AddComponent<enemyManager>();
managers.AddComponent<enemySpawnManager>();
playerManager players = managers.AddComponent<playerManager>();
managers.AddComponent<pauseController>();
managers.AddComponent<rageController>();
foreach (float x in new[] { 14f, -14f })
{
    GameObject point = child(null, "spawn point", x, 0);
    point.tag = "enemySpawnPoint";
    point.AddComponent<spawnPointController>();
}

GameObject player = players.player = new GameObject("player");
player.AddComponent<Rigidbody2D>();
player.AddComponent<AudioSource>();
fireManager gun = player.AddComponent<fireManager>();
gun.pickupCont = player.AddComponent<pickupController>();
gun.gunLight = child(player, "gun light", 0, 0).AddComponent<Light>();
gun.prefabBullet = prefab("bullet");
gun.prefabBullet.AddComponent<Rigidbody2D>();
gun.prefabBullet.AddComponent<projectile>();
gun.audioBullet = new[] { blank };
gun.ammoCounts = new[] { 30, 0, 0 };
playerUIController hud = players.playerUI = new GameObject("hud").AddComponent<playerUIController>();
hud.ammoLabels = new Text[3];
hud.selectionMarkers = new GameObject[3];
for (int i = 0; i < 3; i++)
{
    hud.ammoLabels[i] = child(hud.gameObject, "ammo label", 0, 0).AddComponent<Text>();
    hud.selectionMarkers[i] = child(hud.gameObject, "marker", 0, 0);
}
Rewired.Player stick = Rewired.ReInput.players.GetPlayer(0);
stick.axes["ActionHorz"] = 0.6f;
stick.axes["ActionVert"] = 0.3f;

GameObject worm = enemy("worm", true);
worm.AddComponent<enemyWormController>();
GameObject weave = enemy("weave", true);
weave.AddComponent<enemyWeaveController>();
GameObject part = enemy("snake part", true);
part.AddComponent<DistanceJoint2D>();
part.AddComponent<enemySnakePartController>().bodyPart = part;
GameObject snake = enemy("snake", true);
snake.AddComponent<targetController>().targetPos = new Vector3(-10, 8, 0);
snake.AddComponent<enemySnakeController>();
snake.AddComponent<DistanceJoint2D>();
snake.AddComponent<enemySnakePartController>().bodyPart = part;
waves.firstTimeDelay = 2;
waves.waves = new[]
{
    new enemyWave { prefab = worm, count = 4 },
    new enemyWave { prefab = weave, count = 3, waitUntilNoEnemiesLeft = true },
    new enemyWave { prefab = snake, count = 1 }
};

GameObject mouth = enemy("mouth", false);
BoxCollider2D jaws = mouth.GetComponent<BoxCollider2D>();
jaws.isTrigger = true;
jaws.size = new Vector2(3, 3);
mouth.AddComponent<Animator>();
mouth.AddComponent<shakeController>();
mouth.AddComponent<enemyMouthController>();
enemyMouthBiteController bite = mouth.AddComponent<enemyMouthBiteController>();
bite.acBite = blank;
bite.acOpen = blank;
GameObject areaWorm = enemy("area worm", true);
areaWorm.AddComponent<enemyWormController>();
GameObject area = child(null, "spawn area", 6, 0);
foreach (Vector2 at in new[] { new Vector2(6, 0), new Vector2(9, 4) })
{
    child(area, "area box", at.x, at.y).AddComponent<BoxCollider2D>().size = new Vector2(3, 3);
}
area.AddComponent<enemySpawnAreaController>().areas = new[]
{
    new enemyAreaType { prefab = areaWorm, count = 8 },
    new enemyAreaType { prefab = mouth, count = 1 }
};

GameObject debris = prefab("debris");
debris.AddComponent<Rigidbody>();
debris.AddComponent<explode>();
explodePrefabs burst = child(null, "burst", 0, -6).AddComponent<explodePrefabs>();
burst.count = 8;
burst.prefabs = new[] { debris };
GameObject fracture = child(null, "fracture", 0, 6);
fracture.AddComponent<explodeFracture>().remainTimeScaler = 4;
foreach (Vector2 at in new[] { new Vector2(-0.5f, 5.5f), new Vector2(0.5f, 5.5f), new Vector2(0, 6.5f) })
{
    GameObject piece = child(fracture, "piece", at.x, at.y);
    piece.AddComponent<MeshRenderer>().enabled = false;
    piece.AddComponent<BoxCollider2D>();
    piece.AddComponent<Rigidbody2D>();
}

GameObject[] prefabs = { worm, weave, part, snake, mouth, areaWorm };
HashSet<GameObject> victims = new HashSet<GameObject>();
int killFrame = 0;
for (int frame = 1; frame <= 20 * 60; frame++)
{
    Engine.Step(1 / 60f);
    victims.UnionWith(Engine.objects.Where(o => o.GetComponent<eatenController>() != null));
    // Killing is not in these scripts: 3 s after the weaves have spawned, and once more before the
    // end, the enemies then alive are destroyed in place of the player's hits.
    if (killFrame == 0 && count("weave(Clone)") == 3)
    {
        killFrame = frame + 180;
    }
    if (frame == killFrame || frame == 19 * 60 + 30)
    {
        foreach (GameObject go in Engine.objects.Where(o => o.GetComponent<enemyBaseController>() != null && !prefabs.Contains(o)))
        {
            Object.Destroy(go);
        }
    }
    if (frame % 60 == 0)
    {
        string eaten = string.Join(",", victims.Where(v => v == null).Select(v => v.name));
        System.Console.WriteLine($"{frame / 60,2}s spawning={waves.isSpawning()} allDead={waves.isAllDead()} " +
            $"left={waves.totalEnemiesLeft} worms moving={moving("worm(Clone)") + moving("area worm(Clone)")} " +
            $"weaves at {string.Join(",", named("weave(Clone)").Select(o => (o.transform.position - player.transform.position).magnitude.ToString("F0")))} from the player " +
            $"bullets={count("bullet(Clone)")} gun={hud.ammoLabels[0].text} " +
            $"snake parts={Engine.objects.Count(o => o.name.StartsWith("snake part "))} " +
            $"area kept={count("area worm(Clone)") + count("mouth(Clone)")} eaten=[{eaten}] " +
            $"pieces={count("piece")} debris={count("debris(Clone)")}");
    }
}

static GameObject[] named(string name) => Engine.objects.Where(o => o.name == name).ToArray();

static int count(string name) => named(name).Length;

static int moving(string name) => named(name).Count(o => o.GetComponent<Rigidbody2D>().velocity.magnitude > 1);

// A prefab is held as an inactive object.
static GameObject prefab(string name)
{
    GameObject go = new GameObject(name);
    go.SetActive(false);
    return go;
}

static GameObject child(GameObject parent, string name, float x, float y)
{
    GameObject go = new GameObject(name);
    go.transform.parent = parent?.transform;
    go.transform.position = new Vector3(x, y, 0);
    return go;
}

static GameObject enemy(string name, bool moves)
{
    GameObject go = prefab(name);
    go.layer = LayerMask.NameToLayer("enemy");
    go.AddComponent<BoxCollider2D>();
    go.AddComponent<AudioSource>();
    if (moves)
    {
        go.AddComponent<Rigidbody2D>();
        go.AddComponent<speedData>();
    }
    return go;
}
