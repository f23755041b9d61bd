/*
 * Tests the ship controller and the gun in a scene built with SceneTest helpers. Ship() creates
 * the keeper first, because the penalty checks read scorekeeper.penalty. It then wires the
 * controller with sprite sets, an hp sprite object, a slider and a move force. Each test drives
 * input with Host.Press and Host.Release, advances time with Host.Step or Run, and checks
 * position, the shown sprite, hp, penalty, the loaded level or the spawned lasers.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ShipTests : SceneTest
{
    static playercontroler Ship()
    {
        Keeper();
        var ship = Make<playercontroler>("ship", "playerp", 0, -3.556f);
        ship.gameObject.AddComponent<SpriteRenderer>();
        ship.gameObject.AddComponent<Rigidbody2D>();
        ship.player = Sprites(4);
        ship.Hp = Sprites(6);
        ship.hpsprite = Make<SpriteRenderer>("hp").gameObject;
        ship.slider = Make<Slider>("slider");
        ship.moveforce = 2;
        return ship;
    }

    static Sprite Shown(Component o) => o.GetComponent<SpriteRenderer>().sprite;

    [Fact]
    public void ShipStartsMovingLeft()
    {
        var ship = Ship();
        Host.Step(Frame);
        var velocity = ship.GetComponent<Rigidbody2D>().velocity;
        // With moveforce 2, the ship is expected to move left at 2 with no vertical motion after
        // one frame.
        Assert.Equal((-2f, 0f), (velocity.x, velocity.y));
        Assert.Same(ship.player[3], Shown(ship));
    }

    [Fact]
    public void ArrowsMoveTheShipWithinTheClampAndTheSliderPlacesIt()
    {
        var ship = Ship();
        // Setting moveforce to zero removes the leftward start velocity, so only the arrow keys
        // move the ship.
        ship.moveforce = 0;
        Host.Press(KeyCode.RightArrow);
        Run(2);
        Host.Release(KeyCode.RightArrow);
        Host.Step(Frame);
        // Two seconds of right arrow push the ship past its limit, and x is expected to be held at
        // 6.2.
        Assert.Equal((6.2f, -3.556f), (ship.transform.position.x, ship.transform.position.y));
        Assert.Same(ship.player[1], Shown(ship));
        Host.Press(KeyCode.LeftArrow);
        Run(5 * Frame);
        Host.Release(KeyCode.LeftArrow);
        Host.Step(Frame);
        // Five frames of left arrow take x from 6.2 to 5.7, about 0.1 per frame, checked to three
        // decimals.
        Assert.Equal(5.7f, ship.transform.position.x, 3);
        Assert.Same(ship.player[3], Shown(ship));
        // ValueChangeCheck is called directly, so the ship moves to the slider value without a
        // frame step.
        ship.slider.value = -2;
        ship.ValueChangeCheck();
        Assert.Equal((-2f, -3.556f), (ship.transform.position.x, ship.transform.position.y));
    }

    [Fact]
    public void EnemyTriggerCostsHpAndPenalty()
    {
        var ship = Ship();
        Host.Step(Frame);
        Touch(ship, "enemy");
        Host.Step(Frame);
        // One enemy touch is expected to leave hp at 4, add 20 penalty and show Hp[1].
        Assert.Equal((4, 20), (ship.hp, scorekeeper.penalty));
        Assert.Same(ship.Hp[1], Shown(ship.hpsprite.transform));
    }

    [Fact]
    public void DeathByTriggerLoadsTheSceneBelow()
    {
        Load(2);
        var ship = Ship();
        ship.hp = 1;
        Host.Step(Frame);
        Touch(ship, "enemy");
        Host.Step(Frame);
        // A destroyed GameObject converts to false.
        Assert.False((bool)ship.gameObject);
        Assert.Equal(1, Application.loadedLevel);
    }

    [Fact]
    public void DeathByCollisionRemovesTheShipAndLoadsNothing()
    {
        Load(2);
        var ship = Ship();
        ship.hp = 1;
        Host.Step(Frame);
        ship.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D(new GameObject("foe") { tag = "enemy" }));
        Host.Step(Frame);
        Assert.False((bool)ship.gameObject);
        // Unlike a trigger death, a collision death leaves the level at 2.
        Assert.Equal(2, Application.loadedLevel);
    }

    [Fact]
    public void SpaceAndTheButtonFireLasers()
    {
        var gun = Make<playergun>("gun", "playerp", 1, -3);
        gun.gameObject.AddComponent<AudioSource>();
        gun.laser = Prefab<Rigidbody2D>("laser", "Player").gameObject;
        gun.speed = 10;
        Host.Press(KeyCode.Space);
        Run(0.5f);
        Host.Release(KeyCode.Space);
        Run(0.5f);
        var shots = Object.FindObjectsOfType<Rigidbody2D>();
        // Holding space for half a second is expected to spawn three lasers, each at x 1 and
        // moving straight up at speed 10.
        Assert.Equal(3, shots.Length);
        Assert.All(shots, s => Assert.Equal((1f, 0f, 10f), (s.transform.position.x, s.velocity.x, s.velocity.y)));
        Assert.True(gun.GetComponent<AudioSource>().isPlaying);
        gun.ButtonClicked();
        Run(0.1f);
        gun.Buttonup();
        Run(0.5f);
        // One button press and release adds a single shot.
        Assert.Equal(4, Object.FindObjectsOfType<Rigidbody2D>().Length);
    }
}
