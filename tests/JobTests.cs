using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// One class, so that no two tests share the stand-in's PlayerPrefs, scene and keys at once.
public class JobTests
{
    readonly List<GameObject> scene = new List<GameObject>();

    /// <summary>
    /// xUnit builds a fresh instance for each test, so every test starts with empty PlayerPrefs, an
    /// empty object list and an active scene named Level1.
    /// </summary>
    public JobTests()
    {
        PlayerPrefs.DeleteAll();
        SceneManager.LoadScene("Level1");
    }

    GameObject Make(string name, Transform parent = null, float x = 0)
    {
        var made = new GameObject(name);
        made.transform.position = new Vector3(x, 0, 0);
        made.transform.SetParent(parent);
        scene.Add(made);
        return made;
    }

    void Start() => scene.ForEach(o => o.SendMessage("Start"));

    /// <summary>
    /// The same keys are set every iteration, so GetKeyDown is true only in the first frame of a
    /// call, and only if the previous call did not hold that key.
    /// </summary>
    void Frames(int count, params KeyCode[] keys)
    {
        for (var i = 0; i < count; i++)
        {
            Input.SetKeys(keys);
            scene.ForEach(o => o.SendMessage("FixedUpdate"));
            scene.ForEach(o => o.SendMessage("Update"));
        }
    }

    /// <summary>
    /// World x of the object's own right axis: 1 when it faces right, -1 when it faces left.
    /// </summary>
    static float Facing(Transform t) => (t.rotation * new Vector3(1, 0, 0)).x;

    (GameObject, Animator) MakePlayer()
    {
        var player = Make("Player");
        player.AddComponent<Rigidbody2D>();
        var animator = Make("Sprite", player.transform).AddComponent<Animator>();
        player.AddComponent<PlayerController>();
        Start();
        return (player, animator);
    }

    static GameObject Touch(GameObject player, string tag)
    {
        // The touched object is not added to the scene list, so it never gets Start, FixedUpdate
        // or Update.
        var thing = new GameObject(tag) { tag = tag };
        player.SendMessage("OnCollisionEnter2D", new Collision2D(thing));
        return thing;
    }

    [Fact]
    public void BladeSpins100DegreesAboutZEachStep()
    {
        var blade = Make("Blade").AddComponent<BladeController>();
        Start();
        Frames(2);
        // Two steps of 100 degrees turn the blade's up vector by 200 degrees, and its y is cos
        // 200°, about -0.94.
        Assert.Equal(-0.94f, blade.transform.up.y, 2);
    }

    [Fact]
    public void BulletWaitsThenFallsAndComesBack()
    {
        var bullet = Make("Bullet").AddComponent<Bullet>();
        bullet.StartGo = Make("StartGo").transform;
        bullet.Wait = 2;
        bullet.Vreme = 3;
        bullet.speed = 1;
        Start();
        // With Wait 2, Vreme 3 and speed 1, the bullet is 2 below its start after four frames; the
        // fifth puts it back at the StartGo marker's y of 0.
        Frames(4);
        Assert.Equal(-2, bullet.transform.position.y);
        Frames(1);
        Assert.Equal(0, bullet.transform.position.y);
    }

    [Fact]
    public void CameraFollowsThePlayerInsideItsBoundsOnly()
    {
        var player = Make("Player", null, 3);
        var camera = Make("Camera").AddComponent<CamerController>();
        camera.Player = player;
        camera.MaxCameraRightX = 10;
        Start();
        Frames(1);
        Assert.Equal(3, camera.transform.position.x);
        player.transform.position = new Vector3(11, 0, 0);
        // The player at 11 is past MaxCameraRightX of 10, so the camera keeps the x of 3 it
        // already had.
        Frames(1);
        Assert.Equal(3, camera.transform.position.x);
    }

    [Fact]
    public void ClickerLoadsOnlyUnlockedLevels()
    {
        var menu = Make("Menu").AddComponent<ClickerScript>();
        // The menu object is made before the scene switch and never gets Start. With prefs
        // cleared, Level10 is refused, while Level1 is loaded and stored as LevelNow.
        SceneManager.LoadScene("Menu");
        menu.Clicked("Level10");
        Assert.Equal("Menu", SceneManager.GetActiveScene().name);
        menu.Clicked("Level1");
        Assert.Equal("Level1", SceneManager.GetActiveScene().name);
        Assert.Equal("Level1", PlayerPrefs.GetString("LevelNow", ""));
    }

    [Fact]
    public void CreatureRotatorTurnsTheCreatureAtStart()
    {
        var creature = Make("Creature").AddComponent<CreatureRotator>();
        Start();
        Assert.Equal(-1, Facing(creature.transform), 4);
    }

    [Fact]
    public void CreaturePatrolsAndTurnsAtEachMarker()
    {
        var patrol = Make("Patrol").AddComponent<Creture>();
        Make("Start", patrol.transform, -0.12f);
        Make("End", patrol.transform, 0.02f);
        var creature = Make("Creature", patrol.transform).AddComponent<CreatureRotator>().transform;
        Start();
        Frames(3);
        Assert.Equal(1, Facing(creature), 4);
        Frames(5);
        Assert.Equal(0, creature.position.x, 4);
        Assert.Equal(-1, Facing(creature), 4);
    }

    [Fact]
    public void GunShootsWhileTheBulletIsAtStartUpAndHolds38StepsAfter()
    {
        var gun = Make("Gun").AddComponent<Gun>();
        var animator = Make("Sprite", gun.transform).AddComponent<Animator>();
        var bullet = Make("Bullet").AddComponent<Bullet>();
        gun.StartUp = bullet.StartGo = Make("StartUp").transform;
        gun.Bullet = bullet.transform;
        bullet.Vreme = 100;
        bullet.speed = 1;
        Start();
        Frames(39);
        Assert.Equal(1, animator.GetInteger("Shoot"));
        Frames(1);
        Assert.Equal(0, animator.GetInteger("Shoot"));
    }

    [Fact]
    public void PlatformMovesAndReversesPastItsMarkers()
    {
        var mover = Make("Mover").AddComponent<MovingPlatform>();
        Make("Start", mover.transform, -0.15f);
        Make("End", mover.transform, 0.05f);
        var platform = Make("Platform", mover.transform).transform;
        Start();
        Frames(3);
        Assert.Equal(-0.1f, platform.position.x, 4);
        Frames(3);
        Assert.Equal(0, platform.position.x, 4);
    }

    [Fact]
    public void PlayerRunsBothWaysAndStops()
    {
        var (player, animator) = MakePlayer();
        Touch(player, "Ground");
        Frames(3, KeyCode.D);
        Assert.Equal(0.24f, player.transform.position.x, 4);
        Assert.Equal(1, animator.GetInteger("MoveState"));
        Frames(2, KeyCode.A);
        Assert.Equal(-1, Facing(player.transform), 4);
        Frames(2);
        Assert.Equal(0.12f, player.transform.position.x, 4);
        Assert.Equal(0, animator.GetInteger("MoveState"));
    }

    [Fact]
    public void PlayerJumpsOnlyFromTheGround()
    {
        var (player, animator) = MakePlayer();
        var body = player.transform.GetComponent<Rigidbody2D>();
        Touch(player, "Ground");
        // W is held for two frames but counts as pressed down only in the first.
        Frames(2, KeyCode.W);
        Assert.Equal(6, body.velocity.y, 4);
        Assert.Equal(2, animator.GetInteger("MoveState"));
        Frames(1);
        // After a frame with no keys, W is pressed down again while no longer on the ground, and
        // the velocity must still read 6.
        Frames(2, KeyCode.W);
        Assert.Equal(6, body.velocity.y, 4);
        var ground = Touch(player, "Ground");
        Frames(1);
        Assert.Equal(0, animator.GetInteger("MoveState"));
        // Leaving the ground brings back state 2, and an OnCollisionStay2D message alone is enough
        // to restore 0.
        player.SendMessage("OnCollisionExit2D", new Collision2D(ground));
        Frames(1);
        Assert.Equal(2, animator.GetInteger("MoveState"));
        player.SendMessage("OnCollisionStay2D", new Collision2D(ground));
        Frames(1);
        Assert.Equal(0, animator.GetInteger("MoveState"));
    }

    [Fact]
    public void PlayerDiesOnSpikesAndByFalling()
    {
        PlayerPrefs.SetString("LevelNow", "Level2");
        var player = MakePlayer().Item1;
        // Touching spikes must load the level stored in LevelNow at once, before any frame runs.
        Touch(player, "Spikes");
        Assert.Equal("Level2", SceneManager.GetActiveScene().name);
        SceneManager.LoadScene("Level1");
        // Falling to y -9 must reload the same stored level within one frame.
        player.transform.position = new Vector3(0, -9, 0);
        Frames(1);
        Assert.Equal("Level2", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void PlayerRidesAPlatformUntilItLeaves()
    {
        var (player, animator) = MakePlayer();
        var platform = Touch(player, "MovingPlatform");
        Assert.Same(platform.transform, player.transform.parent);
        Frames(1);
        Assert.Equal(0, animator.GetInteger("MoveState"));
        player.SendMessage("OnCollisionExit2D", new Collision2D(platform));
        Assert.Null(player.transform.parent);
    }

    [Fact]
    public void PlayerFinishingTheFurthestLevelUnlocksTheNext()
    {
        PlayerPrefs.SetInt("LevelSelector", 10);
        PlayerPrefs.SetString("LevelNow", "Level10");
        var player = MakePlayer().Item1;
        Touch(player, "EndFlag");
        Assert.Equal("Menu", SceneManager.GetActiveScene().name);
        Assert.Equal(11, PlayerPrefs.GetInt("LevelSelector", 1));
        PlayerPrefs.SetString("LevelNow", "Level1");
        // Start is sent again after LevelNow changes to Level1; finishing that lower level must
        // leave LevelSelector at 11.
        player.SendMessage("Start");
        Touch(player, "EndFlag");
        Assert.Equal(11, PlayerPrefs.GetInt("LevelSelector", 1));
    }
}
