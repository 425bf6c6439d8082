// Plays the engine's part for the scripts, on the stand-in of stubs/: builds each scene in code,
// starts its objects, and runs one frame an argument. "LevelN" clicks that button of the menu;
// otherwise the letters A, D and W are the keys held ("-" for none) and "@Tag" what the player touches.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

// Every object of the running scene, in the order Make adds them. Each sends messages in that
// order, and Find and Touch return the first object with that name or tag.
var scene = new List<GameObject>();
var built = new Scene();
// Tag of the object the player touched in the last frame, or null. Comparing it with each frame's
// tag sends one exit and one enter per change, not one each frame.
string touched = null;

// The menu is loaded before the first Build, which reads the active scene to choose what to make.
SceneManager.LoadScene("Menu");
Build();
for (var frame = 1; frame <= args.Length; frame++)
{
    var parts = args[frame - 1].Split('@');
    var click = parts[0].StartsWith("Level");
    // Keys are set anew every frame, so a key named in two arguments in a row counts as pressed
    // down only in the first. "-" and other letters hold no key, and neither does a click frame.
    Input.SetKeys(parts[0].Where(c => !click && "ADW".Contains(c)).Select(c => Enum.Parse<KeyCode>(c + "")).ToArray());
    Each("FixedUpdate");
    var tag = parts.Length > 1 ? parts[1] : null;
    if (tag != touched)
    {
        if (touched != null) Touch("OnCollisionExit2D", touched);
        if (tag != null) Touch("OnCollisionEnter2D", tag);
        touched = tag;
    }
    if (click) Each("Clicked", parts[0]);
    Each("Update");
    // Any load by a script shows as a new handle, even a reload of the same level. The new scene
    // is then built and started at once, so this frame's line already reports it.
    if (SceneManager.GetActiveScene().handle != built.handle) Build();
    var line = $"{frame} {built.name}";
    if (built.name != "Menu")
    {
        Transform player = Find("Player"), blade = Find("Blade");
        line += $" player={F(player.position.x)},{F(player.position.y)} move={State("Sprite", "MoveState")}"
            + $" face={((player.rotation * new Vector3(1, 0, 0)).x > 0 ? "right" : "left")}"
            + $" parent={(player.parent == null ? "none" : "platform")} camera={F(Find("Camera").position.x)}"
            + $" platform={F(Find("Platform").position.x)} creature={F(Find("Creature").position.x)}"
            + $" bullet={F(Find("Bullet").position.y)} shoot={State("Gun sprite", "Shoot")} blade={F(blade.up.x)},{F(blade.up.y)}";
    }
    Console.WriteLine(line);
}

void Each(string method, object value = null) => scene.ForEach(o => o.SendMessage(method, value));

void Touch(string method, string tag) => Find("Player").gameObject.SendMessage(method, new Collision2D(scene.Find(o => o.tag == tag)));

Transform Find(string name) => scene.Find(o => o.name == name).transform;

int State(string holder, string name) => Find(holder).GetComponent<Animator>().GetInteger(name);

// Invariant culture and at most two decimals: 0.2400 prints 0.24 and 3.0 prints 3, with a point
// whatever the machine's locale.
string F(float value) => value.ToString("0.##", CultureInfo.InvariantCulture);

GameObject Make(string name, Transform parent = null, float x = 0, float y = 0, string tag = "Untagged")
{
    var made = new GameObject(name) { tag = tag };
    made.transform.position = new Vector3(x, y, 0);
    made.transform.SetParent(parent);
    scene.Add(made);
    return made;
}

void Build()
{
    built = SceneManager.GetActiveScene();
    scene.Clear();
    // A new scene starts with nothing touched, and no exit is sent for what the old scene's player
    // touched.
    touched = null;
    if (built.name == "Menu")
        Make("Menu").AddComponent<ClickerScript>();
    else
    {
        var player = Make("Player", null, 0, 1);
        player.AddComponent<Rigidbody2D>();
        Make("Sprite", player.transform).AddComponent<Animator>();
        player.AddComponent<PlayerController>();
        var camera = Make("Camera", null, 0, 2).AddComponent<CamerController>();
        camera.Player = player;
        camera.MaxCameraRightX = 20;
        Make("Ground", tag: "Ground");
        Make("Spikes", null, 8, 0, "Spikes");
        Make("Flag", null, 20, 1, "EndFlag");
        var mover = Make("Moving platform").AddComponent<MovingPlatform>();
        Make("Start", mover.transform, 3);
        Make("End", mover.transform, 6);
        Make("Platform", mover.transform, 4, 1, "MovingPlatform");
        var patrol = Make("Patrol").AddComponent<Creture>();
        Make("Start", patrol.transform, 10);
        Make("End", patrol.transform, 14);
        Make("Creature", patrol.transform, 12).AddComponent<CreatureRotator>();
        Make("Blade", null, 16, 2).AddComponent<BladeController>();
        var gun = Make("Gun", null, 17, 6).AddComponent<Gun>();
        Make("Gun sprite", gun.transform).AddComponent<Animator>();
        var bullet = Make("Bullet", null, 17, 5).AddComponent<Bullet>();
        gun.StartUp = bullet.StartGo = Make("StartUp", null, 17, 5).transform;
        gun.Bullet = bullet.transform;
        bullet.Wait = 10;
        bullet.Vreme = 40;
        bullet.speed = 0.1f;
    }
    // Start runs only after every object and assigned field above exists, so scripts can read
    // Player, StartUp and the rest there.
    Each("Start");
}
