using System.Collections.Generic;
using UnityEngine;

// The level of the example and the tests, built from the game's components as a Unity scene holds them; "Level0" and "Level1" are built alike
public class Level
{
    // the level built last
    public static Level current;

    public Player player;
    public Collider2D playerCollider;
    public LinearCamera linearCamera;
    public CameraTrigger thickStop;
    public CameraTrigger flatStopLow;
    public CameraTrigger flatStop;
    public Collider2D box;
    public PressurePlate plate;
    public Lock doorLock;
    public Animator door;
    public ThinDimensionTrigger doorTrigger;
    public CreateTrailGrid grid;
    public TrailBlocker blocker;
    public Mop mop;
    public LevelExitTrigger exit;

    public static void Register()
    {
        Engine.RegisterScene("Level0", () => current = new Level());
        Engine.RegisterScene("Level1", () => current = new Level());
    }

    Level()
    {
        var rotator = Make<Transform>("Rotator", 0, 2, null);
        rotator.eulerAngles = new Vector3(300, 0, 0);
        linearCamera = Make<LinearCamera>("Main Camera", 0, 0, rotator);
        linearCamera.gameObject.AddComponent<Camera>();
        linearCamera.rotator = rotator;

        thickStop = Stop("ThickStop", "Thickland", 2);
        flatStopLow = Stop("FlatStopLow", "Flatland", 3);
        flatStop = Stop("FlatStop", "Flatland", 6);

        player = Make<Player>("Player", 0, 0, null);
        player.gameObject.AddComponent<Rigidbody2D>();
        playerCollider = player.gameObject.AddComponent<Collider2D>();
        player.gameObject.AddComponent<AudioSource>();
        player.footsteps = new[] { Clip("step0"), Clip("step1") };
        player.createFootsteps = true;
        player.thickRendererPivot = Make<Transform>("ThickPivot", 0, 0, player.transform);
        player.thickRenderer = Make<SpriteRenderer>("ThickSprite", 0, 0, player.thickRendererPivot);
        player.thinRendererPivot = Make<Transform>("ThinPivot", 0, 0, player.transform);
        player.thinRenderer = Make<SpriteRenderer>("ThinSprite", 0, 0, player.thinRendererPivot);
        player.leftFoot = Make<Transform>("LeftFoot", -0.1f, -0.2f, player.transform);
        player.rightFoot = Make<Transform>("RightFoot", 0.1f, -0.2f, player.transform);
        player.footstepParticles = Make<ParticleSystem>("Footsteps", 0, 0, null);

        box = Make<Collider2D>("Box", 1, 0, null);
        plate = Make<PressurePlate>("Plate", 1.5f, 0, null);
        plate.gameObject.AddComponent<Collider2D>().isTrigger = true;

        door = Make<Animator>("Door", 2, 0, null);
        door.gameObject.AddComponent<AudioSource>();
        door.gameObject.AddComponent<Collider2D>().isTrigger = true;
        doorTrigger = door.gameObject.AddComponent<ThinDimensionTrigger>();
        door.AddState("Open", true, new DoorOpenAnimatorBehaviour { openClip = Clip("door open") });
        door.AddState("Open", false, new DoorClosedAnimatorBehaviour { closeClip = Clip("door close") });
        doorLock = Make<Lock>("Lock", 2, 0, null);
        doorLock.pressurePlates = new List<PressurePlate> { plate };
        doorLock.lockables = new List<Lockable> { doorTrigger };
        doorLock.controller = door;

        // the cell prefab: hidden, and a trigger until trail is laid on it
        var cell = Make<TrailCollider>("TrailCell", 0, -5, null);
        cell.gameObject.AddComponent<SpriteRenderer>().enabled = false;
        cell.gameObject.AddComponent<Collider2D>().isTrigger = true;
        grid = Make<CreateTrailGrid>("TrailGrid", 2, -1, null);
        grid.prefab = cell.transform;
        grid.width = 3;
        grid.height = 2;
        blocker = Make<TrailBlocker>("TrailBlocker", 2.5f, -1, null);

        mop = Make<Mop>("Mop", 3, -1, null);
        mop.gameObject.AddComponent<AudioSource>().clip = Clip("mop");
        exit = Make<LevelExitTrigger>("Exit", 4, -1, null);
        exit.nextLevel = "Level1";
    }

    // a new object at (x, y) under parent, holding a component of type T
    static T Make<T>(string name, float x, float y, Transform parent) where T : Component, new()
    {
        var obj = new GameObject(name);
        obj.transform.parent = parent;
        obj.transform.localPosition = new Vector3(x, y, 0);
        return obj.GetComponent<T>() ?? obj.AddComponent<T>();
    }

    static CameraTrigger Stop(string name, string layer, float cameraPos)
    {
        var stop = Make<CameraTrigger>(name, 0, cameraPos, null);
        stop.gameObject.layer = LayerMask.NameToLayer(layer);
        stop.cameraPos = cameraPos;
        return stop;
    }

    // a blank placeholder for a sound
    static AudioClip Clip(string name)
    {
        return new AudioClip { name = name };
    }
}
