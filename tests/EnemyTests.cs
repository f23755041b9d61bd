/*
 * Checks the enemy scripts by building each one in an empty scene with SceneTest's helpers and
 * stepping the Host clock. Touch stands in for physics: it sends OnTriggerEnter2D along with a new
 * collider of a chosen tag. Results are read from positions, from clones found among active
 * objects, from playing AudioSources, from the static scorekeeper.score and from the loaded scene.
 * FormationJob and FireJob hold checks shared by several script types, and set the fields those
 * types share through dynamic. Prefabs are inactive, so FindObjectsOfType finds only their clones.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class EnemyTests : SceneTest
{
    // engen, xgen and boss: spawn at each "enemy" child, march, turn at a wall, outline, empty out.
    static void FormationJob<T>() where T : MonoBehaviour, new()
    {
        // Typed as MonoBehaviour so that one body serves engen, xgen and boss; the dynamic line
        // after it needs each of these types to have an Enemy field.
        MonoBehaviour script = Make<T>("formation", y: 3);
        ((dynamic)script).Enemy = Prefab<Collider2D>("Enemy", "enemy").gameObject;
        var points = new[] { -2f, 2f }.Select(x => Make<formation>("point", "enemy", x, 3, script.transform)).ToList();
        Host.Step(0.1f);
        // Transform enumerates its children, so Assert.Single checks that each point holds exactly
        // one spawned object.
        var enemies = points.Select(p => Assert.Single(p.transform.Cast<Transform>())).ToList();
        Assert.All(enemies, e => Assert.Equal("Enemy(Clone)", e.gameObject.name));
        var x = script.transform.position.x;
        // Within 0.1 s from x = 0 the formation is expected to have moved left, and after a wall
        // contact to come back right.
        Assert.True(x < 0);
        Touch(script, "wall");
        Host.Step(0.1f);
        Assert.True(script.transform.position.x > x);
        var drawn = new System.IO.StringWriter();
        System.Console.SetOut(drawn);
        // Console output is captured so the gizmo text can be matched: a 10 by 5 box from the
        // formation and a 0.6 radius sphere from a point.
        script.gameObject.SendMessage("OnDrawGizmos");
        points[0].gameObject.SendMessage("OnDrawGizmos");
        Assert.Contains("size (10.00, 5.00, 0.00)", drawn.ToString());
        Assert.Contains("radius 0.6", drawn.ToString());
        Object.Destroy(enemies[0].gameObject);
        // Run(2 * Frame) takes two steps, since the loop runs while i < 2 - 0.5. The emptied point
        // is expected gone, and the formation, which still holds the other point, is kept.
        Run(2 * Frame);
        Assert.False((bool)points[0].gameObject);
        Assert.True((bool)script.gameObject);
        Object.Destroy(enemies[1].gameObject);
        // Three steps pass before the formation is expected gone, once its last point has emptied.
        Run(3 * Frame);
        Assert.False((bool)script.gameObject);
    }

    [Fact]
    public void EngenFormationSpawnsMarchesTurnsAndEmpties() => FormationJob<engen>();

    [Fact]
    public void XgenFormationSpawnsMarchesTurnsAndEmpties() => FormationJob<xgen>();

    [Fact]
    public void BossFormationSpawnsMarchesTurnsAndEmpties()
    {
        FormationJob<boss>();
        var turning = Make<boss>("boss", x: 5);
        turning.right = true;
        // This is a plain child, not a spawn point. The boss at x = 5 moving right is expected to
        // turn within one frame, with no wall contact.
        new GameObject("point").transform.parent = turning.transform;
        Host.Step(Frame);
        Assert.False(turning.right);
    }

    [Fact]
    public void EmptyWaveBringsTheNextFormation()
    {
        Keeper();
        var wave = Make<foes>("wave");
        // The prefab stands inactive at (1, 4), and its clone is expected at that same position
        // once the wave's last child is gone.
        wave.nextformation = Prefab<Collider2D>("next", x: 1, y: 4).gameObject;
        var point = new GameObject("point");
        point.transform.parent = wave.transform;
        Host.Step(Frame);
        Assert.Null(GameObject.Find("next(Clone)"));
        Object.Destroy(point);
        Run(2 * Frame);
        var next = GameObject.Find("next(Clone)").transform.position;
        Assert.Equal((1f, 4f), (next.x, next.y));
        Assert.False((bool)wave.gameObject);
        // The last wave has no next formation: it stays.
        var last = Make<foes>("last wave");
        // nextformation is null here, and this wave with no children is expected to stay.
        Run(2 * Frame);
        Assert.True((bool)last.gameObject);
    }

    // egun and bosslaser: repeated shots falling at speed, drifting by up to 1 sideways, with sound.
    static void FireJob<T>() where T : MonoBehaviour, new()
    {
        MonoBehaviour gun = Make<T>("gun", x: 2, y: 3);
        gun.gameObject.AddComponent<AudioSource>();
        ((dynamic)gun).laser = Prefab<Rigidbody2D>("laser").gameObject;
        // Run(3) is 180 steps. The inactive prefab is not found, so every Rigidbody2D counted is a
        // fired shot.
        Run(3);
        var shots = Object.FindObjectsOfType<Rigidbody2D>();
        Assert.NotEmpty(shots);
        Assert.All(shots, s => Assert.True(s.velocity.y == -5 && s.velocity.x >= -1 && s.velocity.x <= 1));
        Assert.True(gun.GetComponent<AudioSource>().isPlaying);
    }

    [Fact]
    public void EnemyGunFires() => FireJob<egun>();

    [Fact]
    public void BossGunFires() => FireJob<bosslaser>();

    [Fact]
    public void EnemyDiesOnAPlayerHitAndScoresLater()
    {
        Keeper();
        var foe = Make<enemy>("enemy", "enemy");
        foe.dead = new AudioClip("boom");
        Host.Step(Frame);
        Touch(foe, "Player");
        AssertSound("boom");
        // The hit comes at t = 1/60 s, and the score and removal are expected between 0.05 s and
        // 0.11 s later.
        Host.Step(0.05f);
        Assert.Equal(0, scorekeeper.score);
        Host.Step(0.06f);
        Assert.Equal(10, scorekeeper.score);
        Assert.False((bool)foe.gameObject);
    }

    [Fact]
    public void HybridDivesOnlyAfterItsFirstHitAndDiesOnTheSecond()
    {
        Keeper();
        Make<Collider2D>("ship", "playerp", 2, -3);
        var hybrid = Make<hybrid>("hybrid", "enemy", 4, 3);
        hybrid.dead = new AudioClip("hit");
        Run(0.5f);
        Assert.Equal((4f, 3f), (hybrid.transform.position.x, hybrid.transform.position.y));
        Touch(hybrid, "Player");
        AssertSound("hit");
        // From (4, 3) toward (3.5, -3) the offset is (-0.5, -6), length 6.02. A 0.8 step moves it
        // by (-0.066, -0.797), to (3.934, 2.203).
        Host.Step(0.1f);
        // 0.8 of the way to 1.5 beyond the ship, at (3.5, -3).
        Assert.Equal(3.934f, hybrid.transform.position.x, 2);
        Assert.Equal(2.203f, hybrid.transform.position.y, 2);
        Touch(hybrid, "Player");
        Host.Step(0.11f);
        Assert.Equal(10, scorekeeper.score);
        Assert.False((bool)hybrid.gameObject);
    }

    [Fact]
    public void XploderHomesAndDiesOnlyOnAHitBelowTheLine()
    {
        Keeper();
        Make<Collider2D>("ship", "playerp", -2, -3);
        // It starts at y = 5.5, where a laser hit is expected to leave it alive.
        var xploder = Make<xploder>("xploder", "enemy", 3, 5.5f);
        xploder.speed = 6;
        xploder.dead = new AudioClip("pop");
        Host.Step(0);
        Touch(xploder, "Player");
        // Toward (-8, -3) the offset is (-11, -8.5), length 13.90. A 0.6 step moves it by (-0.475,
        // -0.367), to (2.525, 5.133).
        Host.Step(0.1f);
        Assert.True((bool)xploder.gameObject);
        // 0.6 of the way to 6 past the ship across x = 0, at (-8, -3).
        Assert.Equal(2.525f, xploder.transform.position.x, 2);
        Assert.Equal(5.133f, xploder.transform.position.y, 2);
        // Touching the ship itself is expected to kill and score it within one frame.
        Touch(xploder, "playerp");
        Host.Step(Frame);
        AssertSound("pop");
        Assert.Equal(10, scorekeeper.score);
        Assert.False((bool)xploder.gameObject);
    }

    [Fact]
    public void XploderBelowTheScreenRemovesItself()
    {
        Keeper();
        var xploder = Make<xploder>("xploder", "enemy", 0, -6.5f);
        Host.Step(Frame);
        Assert.False((bool)xploder.gameObject);
    }

    [Fact]
    public void LasersVanishOnTheirTargetsAndWallsTakeAnything()
    {
        var shot = Make<laser>("shot", "Player");
        var bolt = Make<laser>("bolt", "enemy");
        bolt.enemy = true;
        // These touches are from the same side, and both shots should survive them.
        Touch(shot, "Player");
        Touch(bolt, "enemy");
        Host.Step(Frame);
        Assert.True(shot && bolt);
        Touch(shot, "enemy");
        Touch(bolt, "Player");
        var rock = Make<Collider2D>("rock");
        // The wall gets the contact by hand, with a plain untagged collider.
        Make<wall>("wall", "wall").gameObject.SendMessage("OnTriggerEnter2D", rock);
        Host.Step(Frame);
        Assert.False(shot || bolt || rock);
    }

    [Fact]
    public void StarDestroyerFiresShowsDamageAndEndsTheLevel()
    {
        Load(2);
        Keeper();
        var star = Make<stardestroyer>("star", "enemy", 1, 4);
        star.gameObject.AddComponent<SpriteRenderer>();
        star.sprite = Sprites(10);
        star.hp = 10;
        star.dead = new AudioClip("blast");
        star.xploder = Prefab<Collider2D>("xploder").gameObject;
        Run(2);
        // Counted before any Touch, which adds a Collider2D object of its own. The two found are
        // xploder clones, which stay at the star's position because the prefab has nothing that
        // moves it.
        var shots = Object.FindObjectsOfType<Collider2D>();
        Assert.Equal(2, shots.Length);
        Assert.All(shots, s => Assert.Equal((1f, 4f), (s.transform.position.x, s.transform.position.y)));
        Touch(star, "Player");
        Touch(star, "Player");
        Assert.Same(star.sprite[1], star.GetComponent<SpriteRenderer>().sprite);
        star.hp = 1;
        Touch(star, "Player");
        // A second shot before the removal scores nothing more.
        Touch(star, "Player");
        AssertSound("blast");
        // The 100 is counted at the killing hit, before the 0.11 s step that removes the star.
        Assert.Equal(100, scorekeeper.score);
        Host.Step(0.11f);
        Assert.False((bool)star.gameObject);
        // Index 3 is "win" in SceneManager's name list; the saved level is expected to read 5.
        Assert.Equal((3, 5), (Application.loadedLevel, playerprefsmanager.GetCurrentLevel()));
    }

    [Fact]
    public void PsykuShowsItsHpSpawnsAndEndsTheLevel()
    {
        Load(2);
        Keeper();
        // Not handed to psyku, this renderer named and tagged "pshp" is expected to show the
        // sprite chosen from hp.
        var display = Make<SpriteRenderer>("pshp", "pshp");
        var psyku = Make<psyku>("psyku", "enemy", 0, 4);
        psyku.psykusprite = Sprites(25);
        psyku.psykusprite[22] = null;
        psyku.dead = new AudioClip("scream");
        psyku.xploder = Prefab<Collider2D>("xploder").gameObject;
        psyku.hybrid = Prefab<Rigidbody2D>("hybrid").gameObject;
        // One frame per hp value. With entry 22 emptied, hp 8 is expected to leave entry 23 on
        // show, as set by hp 4.
        foreach (var (hp, shown) in new[] { (100, 24), (96, 0), (4, 23), (8, 23) })
        {
            psyku.hp = hp;
            Host.Step(Frame);
            Assert.Same(psyku.psykusprite[shown], display.sprite);
        }
        // Run(6) is 360 steps. Xploder clones are found as Collider2D and hybrid clones as
        // Rigidbody2D; each hybrid is expected 1.5 below psyku.
        Run(6);
        Assert.NotEmpty(Object.FindObjectsOfType<Collider2D>());
        var hybrids = Object.FindObjectsOfType<Rigidbody2D>();
        Assert.NotEmpty(hybrids);
        Assert.All(hybrids, h => Assert.Equal((0f, 2.5f), (h.transform.position.x, h.transform.position.y)));
        psyku.hp = 1;
        Touch(psyku, "Player");
        // A second shot before the removal scores nothing more.
        Touch(psyku, "Player");
        AssertSound("scream");
        Assert.Equal(100, scorekeeper.score);
        Host.Step(0.11f);
        Assert.False((bool)psyku.gameObject);
        Assert.Equal((3, 5), (Application.loadedLevel, playerprefsmanager.GetCurrentLevel()));
    }
}
