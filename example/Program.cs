// The start: does the engine's part for the start menu and "lvl 01" on the stand-in, and plays the level.
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// Each Host.Step(frame) adds this sixtieth of a second to Time.time, so 60 steps make one
// simulated second.
const float frame = 1 / 60f;

// The parent is set before the position, so x and y are world coordinates. For example, a spawn
// point at (2, 3) under the formation at (0, 3) stores a local (2, 0).
GameObject Make(string name, string tag = "Untagged", float x = 0, float y = 0, Transform parent = null)
{
    var o = new GameObject(name) { tag = tag };
    o.transform.parent = parent;
    o.transform.position = new Vector3(x, y);
    return o;
}

GameObject Prefab(string name, string tag = "Untagged")
{
    var o = Make(name, tag);
    // While inactive, the object is skipped by Step and by lookups, and scripts added to it get no
    // Awake; Instantiate makes active copies of it.
    o.SetActive(false);
    return o;
}

Sprite[] Sprites(string name, int count) => Enumerable.Range(0, count).Select(i => new Sprite($"{name} {i}")).ToArray();

// Scene 0, "start menu": the music player, the continue label and the menu's script.
SceneManager.LoadScene(0);
// LoadScene only records the index; this zero-length step applies it and sets
// Application.loadedLevel to 0.
Host.Step(0);
var musicPlayer = Make("music");
var music = musicPlayer.AddComponent<AudioSource>();
var background = musicPlayer.AddComponent<backgrounm>();
background.startclip = new AudioClip("start");
background.Gameclip = new AudioClip("game");
var label = Make("continue").AddComponent<continiue_text>();
// References set after AddComponent miss Awake, which AddComponent has already called, but are in
// place for Start on the next step.
label.ConText = label.gameObject.AddComponent<Text>();
var menu = Make("menu").AddComponent<start>();
Host.Step(frame);
System.Console.WriteLine(label.ConText.text);

// The Play button.
menu.StartGame("lvl 01");
// Applies the load of index 2 and removes every root object not marked with DontDestroyOnLoad. It
// then sends OnLevelWasLoaded to whatever remains.
Host.Step(frame);
System.Console.WriteLine($"scene {Application.loadedLevel}, music {music.clip.name}");

// Scene 2, "lvl 01": score, target, the ship and its gun, the side bounds and a formation of three.
var score = Make("score").AddComponent<scorekeeper>();
score.text = score.gameObject.AddComponent<Text>();
var dif = Make("dif").AddComponent<scorekeeper>();
dif.text = dif.gameObject.AddComponent<Text>();
var target = Make("target").AddComponent<scoretraget>();
target.text = target.gameObject.AddComponent<Text>();
target.target = 30;

// "Player" is the tag the tests touch enemies with when they are shot.
var shot = Prefab("laser", "Player");
shot.AddComponent<laser>();
shot.AddComponent<Rigidbody2D>();
shot.AddComponent<Collider2D>();
// "playerp" is also the tag of the ship that the hybrid and xploder tests aim at.
var shipObject = Make("ship", "playerp", 4, -3.556f);
shipObject.AddComponent<SpriteRenderer>();
shipObject.AddComponent<Rigidbody2D>();
var ship = shipObject.AddComponent<playercontroler>();
ship.moveforce = 1;
ship.player = Sprites("ship", 4);
ship.Hp = Sprites("hp", 6);
ship.hpsprite = Make("hp display");
ship.hpsprite.AddComponent<SpriteRenderer>();
ship.slider = Make("slider").AddComponent<Slider>();
shipObject.AddComponent<AudioSource>();
var gun = shipObject.AddComponent<playergun>();
gun.laser = shot;
gun.speed = 8;

// Index 0 is the wall at x = -7 and index 1 the wall at x = 7; the bound check below picks one by
// the formation's direction.
var bounds = new[] { -7f, 7f }.Select(x => Make("bound", "wall", x).AddComponent<Collider2D>()).ToArray();

var enemyShot = Prefab("enemy laser");
// Setting enemy = true keeps these shots out of the player-laser contact check below.
enemyShot.AddComponent<laser>().enemy = true;
enemyShot.AddComponent<Rigidbody2D>();
enemyShot.AddComponent<Collider2D>();
var foe = Prefab("Enemy", "enemy");
foe.AddComponent<enemy>();
foe.AddComponent<Collider2D>();
foe.AddComponent<AudioSource>();
foe.AddComponent<egun>().laser = enemyShot;
var march = Make("formation", y: 3).AddComponent<engen>();
march.Enemy = foe;
// Each child tagged "enemy" that has a formation script is a spawn point; the formation tests
// expect one Enemy(Clone) under each.
foreach (var x in new[] { -2f, 0f, 2f })
    Make("spawn point", "enemy", x, 3, march.transform).AddComponent<formation>();

// Play: Space held throughout, the right arrow for 0.5 s, then the left arrow for 0.5 s.
Host.Press(KeyCode.Space);
// Step clears pressed and released keys after every frame, so GetKeyDown sees Space and RightArrow
// only on step 1, and GetKeyUp sees RightArrow only on step 31.
Host.Press(KeyCode.RightArrow);
// Runs at most 20 * 60 = 1200 frames, and stops early once a load moves the game off scene 2.
for (var step = 1; step <= 20 * 60 && Application.loadedLevel == 2; step++)
{
    if (step == 31)
    {
        Host.Release(KeyCode.RightArrow);
        Host.Press(KeyCode.LeftArrow);
    }
    if (step == 61)
        Host.Release(KeyCode.LeftArrow);
    Host.Step(frame);

    // No physics here: the host says what touched what.
    foreach (var laser in Object.FindObjectsOfType<laser>().Where(l => !l.enemy))
        foreach (var enemy in Object.FindObjectsOfType<enemy>())
        {
            // A squared distance under 0.25 means closer than 0.5 units; dx = 0.3 and dy = 0.3
            // give 0.18, which counts as a hit.
            var (dx, dy) = (laser.transform.position.x - enemy.transform.position.x, laser.transform.position.y - enemy.transform.position.y);
            if (dx * dx + dy * dy < 0.25f)
            {
                // Both sides get the message, each with the other's collider, as trigger physics
                // reports to each object.
                laser.gameObject.SendMessage("OnTriggerEnter2D", enemy.GetComponent<Collider2D>());
                enemy.gameObject.SendMessage("OnTriggerEnter2D", laser.GetComponent<Collider2D>());
            }
        }
    // march becomes false once its object is destroyed. Past x = 7 while moving right it is sent
    // bounds[1]; past -7 while moving left, bounds[0].
    if (march && (march.right ? march.transform.position.x >= 7 : march.transform.position.x <= -7))
        march.gameObject.SendMessage("OnTriggerEnter2D", bounds[march.right ? 1 : 0]);

    // Prints every 60th frame, once per simulated second.
    if (step % 60 == 0)
        System.Console.WriteLine($"{score.text.text} {target.text.text} ship x {ship.transform.position.x:F2} hp {ship.hp} scene {Application.loadedLevel}");
}
System.Console.WriteLine($"scene {Application.loadedLevel}, saved level {playerprefsmanager.GetCurrentLevel()}");
