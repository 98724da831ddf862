/*
 * Builds each of the game's scenes in code and registers the builders with Engine by name. Engine
 * clears the previous scene before it calls a builder, so each build starts from an empty object
 * list. Every object comes from Make, which sets its name, tag, placeholder sprite, position in
 * the x-z plane and activity. Helpers then add rigidbodies and colliders and attach script
 * components. Fields that several script classes share by name are filled through reflection with
 * Set, the rest directly on the typed component.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The six scenes of the game, built in code from the scripts of src/ with blank placeholder art:
/// the objects, names, tags and links that the scripts look up, and values that let each job play.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// The names here are the ones SceneManager.LoadScene must use, since Engine.RequestLoad prints
    /// an error for any other. A second AddScene with the same name would replace the builder.
    /// </summary>
    public static void Register()
    {
        Engine.AddScene("Title", BuildTitle);
        Engine.AddScene("Intro", BuildIntro);
        Engine.AddScene("Level1", BuildLevel1);
        Engine.AddScene("Epilogue", BuildEpilogue);
        // The end screens need arguments, so they are wrapped in lambdas to fit Action. Game over
        // and Victory share one builder and differ only in script type, object name and sprite.
        Engine.AddScene("Gameover", () => BuildEnd<TransitionGOOut>("TransitionGOOut", "game-over"));
        Engine.AddScene("Victory", () => BuildEnd<Victory>("Victory", "victory"));
    }

    /// <summary>An object at x, z from its parent, with a sprite if named.</summary>
    static GameObject Make(string name, float x = 0, float z = 0, Transform parent = null, string sprite = null,
        bool active = true, string tag = "Untagged")
    {
        // The tag is set before anything else, so a tag passed in is already in place when the
        // scene's scripts look objects up.
        var go = new GameObject(name) { tag = tag };
        go.transform.parent = parent;
        // The offset is added to the parent's position: Pilot at -6, -6 under a Canvas at the
        // origin lands at (-6, 0, -6). y stays 0, the plane under the Level1 camera at y 20.
        go.transform.position = (parent == null ? Vector3.zero : parent.position) + new Vector3(x, 0, z);
        if (sprite != null)
        {
            // Art makes a fresh Sprite that holds only a name, so two objects given the same
            // sprite name share no Sprite instance.
            go.AddComponent<SpriteRenderer>().sprite = Art(sprite);
        }
        // Activity is set last, so an inactive object still gets its sprite and tag. Scripts that
        // callers add afterwards get Start from Engine only once the object is active.
        go.SetActive(active);
        return go;
    }

    /// <summary>Sets a field that scripts of different classes share by name, as the Inspector does.</summary>
    static void Set(object script, string field, object value) => script.GetType().GetField(field).SetValue(script, value);

    /// <summary>
    /// The fade object starts inactive with a "blank" sprite, and aValue and aTime are set by name
    /// because several transition classes take them. Callers keep the object so it can be switched
    /// on later; only Level1's FadeIn is activated during the build.
    /// </summary>
    static T Fade<T>(string name, float aValue, float aTime) where T : MonoBehaviour, new()
    {
        T fade = Make(name, sprite: "blank", active: false).AddComponent<T>();
        Set(fade, "aValue", aValue);
        Set(fade, "aTime", aTime);
        return fade;
    }

    /// <summary>
    /// A body moves on physics ticks, and drag 0 keeps its speed. A pair of colliders raises
    /// trigger messages only when at least one of them has a Rigidbody, so static objects made with
    /// Solid only notice bodies.
    /// </summary>
    static void Body(GameObject go, float radius, float drag = 0)
    {
        go.AddComponent<Rigidbody>().drag = drag;
        Solid(go, radius);
    }

    /// <summary>
    /// The radius is that of the sphere Engine tests for overlaps and for the mouse ray.
    /// </summary>
    static void Solid(GameObject go, float radius) => go.AddComponent<Collider>().radius = radius;

    static void BuildTitle()
    {
        // The menu starts inactive, and the fade object is stored on Title rather than activated.
        Title title = Make("Title", sprite: "title").AddComponent<Title>();
        title.fadeOut = Fade<TransitionOut>("Fade", 1, 2).gameObject;
        title.menu = Make("Menu", sprite: "menu", active: false);
        Sound<PlaySound>("StartSound");
        Sound<PlaySound2>("QuitSound");
        Sound<PlaySound3>("MenuSound");
    }

    /// <summary>
    /// Each sound gets its own object because AudioSource.Play prints the object's name: "sound
    /// StartSound", "sound QuitSound" or "sound MenuSound".
    /// </summary>
    static void Sound<T>(string name) where T : MonoBehaviour, new()
    {
        GameObject go = Make(name);
        go.AddComponent<AudioSource>();
        go.AddComponent<T>();
    }

    /// <summary>The Canvas with its Text, whose writer types the lines fullText1 on, and the two faces.</summary>
    static T Canvas<T>(bool active, params string[] lines) where T : MonoBehaviour, new()
    {
        // The canvas may start inactive, with the Text, its writer script and the two faces all
        // under it.
        GameObject canvas = Make("Canvas", active: active);
        GameObject text = Make("Text", parent: canvas.transform);
        text.AddComponent<Text>();
        T writer = text.AddComponent<T>();
        Set(writer, "canvasObject", canvas);
        // Both faces start inactive, at (-6, -6) and (6, -6) from the canvas.
        Set(writer, "pilot", Make("Pilot", -6, -6, canvas.transform, "pilot", false));
        Set(writer, "el", Make("El", 6, -6, canvas.transform, "el", false));
        Set(writer, "delay", 0.05f);
        for (int i = 0; i < lines.Length; i++)
        {
            // Lines are numbered from 1: eight lines fill fullText1 to fullText8. Any fullText0 is
            // set by the caller, as BuildIntro does.
            Set(writer, "fullText" + (i + 1), lines[i]);
        }
        return writer;
    }

    static void FacePart<T>(GameObject face, int part, float secondsAlive) where T : MonoBehaviour, new()
    {
        // The part object is named after the script type and takes its sprite from the face:
        // FacePilot2 under Pilot gets "pilot-mouth2". The secondsAlive values rise in steps of
        // 0.3.
        Set(Make(typeof(T).Name, parent: face.transform, sprite: face.name.ToLower() + "-mouth" + part).AddComponent<T>(),
            "secondsAlive", secondsAlive);
    }

    static void BuildIntro()
    {
        GameControllerIntro controller = Make("GameControllerIntro").AddComponent<GameControllerIntro>();
        controller.canvasDelay = 1;
        // The canvas starts inactive, and the controller receives the same canvas object at the
        // next lines.
        TypeWriterEffect2 writer = Canvas<TypeWriterEffect2>(false, "El: Pilot, do you read me?", "Pilot: Loud and clear, El.",
            "El: Your course is set.", "Pilot: Engines are warm.", "Pilot: Alert! Engine failure!", "El: Drop out, now!",
            "Pilot: Going down!", "El: Pilot?");
        writer.fullText0 = "...";
        controller.canvasObject = writer.canvasObject;
        FacePart<FacePilot>(writer.pilot, 1, 0.3f);
        FacePart<FacePilot2>(writer.pilot, 2, 0.6f);
        FacePart<FacePilot3>(writer.pilot, 3, 0.9f);
        FacePart<FacePilot4>(writer.pilot, 4, 1.2f);
        FacePart<FaceEl>(writer.el, 1, 0.3f);
        FacePart<FaceEl2>(writer.el, 2, 0.6f);
        FacePart<FaceEl3>(writer.el, 3, 0.9f);
        // PilotAlert starts inactive under the canvas, but AButton is active, which matters only
        // once the canvas itself is active.
        writer.pilotAlert = Make("PilotAlert", 0, -6, controller.canvasObject.transform, "alert", false);
        writer.aButton = Make("AButton", 8, -8, controller.canvasObject.transform, "a-button");
        writer.ship1 = Make("Ship1", sprite: "ship");
        writer.ship2 = Make("Ship2", sprite: "ship-damaged", active: false);
        // The transforms are stored as well as the objects, since the writer has separate fields
        // for them.
        writer.ship1trans = writer.ship1.transform;
        writer.ship2trans = writer.ship2.transform;
        writer.music = Make("Music");
        writer.music.AddComponent<AudioSource>();
        writer.animationthing = Make("Animation", sprite: "drop-out", active: false);
        writer.dropOutTime = 1;
        writer.splosionTime = 1;
        // The intro fade has its own transition class but the same fade-in values as the title's
        // (1 and 2).
        writer.fadeOut = Fade<TransitionIntroOut>("Fade", 1, 2).gameObject;

        Make("DialogueManager").AddComponent<DialogueManager>();
        GameObject trigger = Make("DialogueTrigger");
        Dialogue dialogue = trigger.AddComponent<Dialogue>();
        dialogue.name = "El";
        dialogue.sentences = new[] { "Welcome aboard.", "Stay sharp out there." };
        // The trigger holds the Dialogue component of its own object, with two sentences.
        trigger.AddComponent<DialogueTrigger>().dialogue = dialogue;
    }

    static void BuildLevel1()
    {
        // Prefabs: the shots, the explosion, the effects and the damage blink.
        GameObject explosion = Prefab("Explosion", "explosion").AddComponent<ExplosionDelete>().gameObject;
        // Engine.Prefab removes each of these objects from the scene, so they get no Start or
        // Update and serve only as sources for copies.
        GameObject impact = Prefab("Impact", "impact").AddComponent<BulletPlipDelete>().gameObject;
        GameObject pickUpEffect = Prefab("PickUpEffect", "sparkle").AddComponent<ExplosionDelete>().gameObject;
        GameObject blink = Prefab("DamageBlink", "blink").AddComponent<DamageBlinkControl>().gameObject;
        // Both player shots use the "Bullet" tag and the enemy's uses "EnemyBullet", so scripts
        // can tell them apart by tag. The mouse shot keeps its script's own speed.
        ShotControl stickShot = Shot("StickShot", "Bullet").AddComponent<ShotControl>();
        stickShot.projectileSpeed = 10;
        stickShot.instantiator = impact;
        ShotControlMouse mouseShot = Shot("MouseShot", "Bullet").AddComponent<ShotControlMouse>();
        mouseShot.instantiator = impact;
        EnemyShotControl enemyShot = Shot("EnemyShot", "EnemyBullet").AddComponent<EnemyShotControl>();
        enemyShot.projectileSpeed = 5;
        enemyShot.instantiator = impact;

        GameObject controllerObject = Make("GameController", tag: "GameController");
        // Moved below the play plane: the sphere of radius 15 centred at y -20 stays 5 units from
        // y 0.
        controllerObject.transform.position = new Vector3(0, -20, 0);
        Solid(controllerObject, 15);
        GameController controller = controllerObject.AddComponent<GameController>();
        controller.health = 3;
        controller.canvasDelay = 1;
        controller.instantiator = explosion;
        // The crosshair is a named, empty texture, which the show command prints as the cursor
        // when Cursor.SetCursor receives it.
        controller.cursorTexture = new Texture2D { name = "crosshair" };

        GameObject player = Make("Player", tag: "Player");
        // Drag 5 makes the player's speed fall by 10% on each 0.02 s physics tick once nothing
        // pushes it.
        Body(player, 0.5f, 5);
        player.AddComponent<AudioSource>();
        PlayerController pilot = player.AddComponent<PlayerController>();
        pilot.animator = player.AddComponent<Animator>();
        pilot.speed = 0.3f;
        pilot.repelSpeed = 10;
        pilot.recoveryTime = 1;
        pilot.distance = 0.5f;
        // Both shooting scripts sit on the player: the stick one gets the shot's transform, the
        // mouse one its object.
        pilot.bulletShot = stickShot.transform;
        pilot.player = player.transform;
        pilot.child = Make("Ship", parent: player.transform, sprite: "ship").transform;
        // The boundary spans -20 to 20 on both axes, inside the radius 30 Boundary object built
        // further down.
        pilot.boundary = new Boundary { xMin = -20, xMax = 20, zMin = -20, zMax = 20 };
        pilot.instantiator2 = blink;
        PlayerBehaviour mouse = player.AddComponent<PlayerBehaviour>();
        mouse.playerSpeed = 0.2f;
        mouse.distance = 0.5f;
        mouse.bulletShot = mouseShot.gameObject;
        pilot.crosshair = Make("Crosshair", parent: player.transform, sprite: "crosshair");
        pilot.crosshair.AddComponent<CrossHairFollow>();

        GameObject camera = Make("Main Camera", tag: "MainCamera");
        camera.transform.position = new Vector3(0, 20, 0);
        // Rotating 90° about x turns the camera from +z to look down -y onto the play plane. The
        // MainCamera tag is how Camera.main, and with it Engine's mouse events, find it.
        camera.transform.rotation = Quaternion.Euler(90, 0, 0);
        camera.AddComponent<Camera>();
        camera.AddComponent<CameraFollower>().target = player.transform;

        HealthBar health = Make("HealthBar", -9, 9, sprite: "health3").AddComponent<HealthBar>();
        (health.health3, health.health2, health.health1, health.health0) = (Art("health3"), Art("health2"), Art("health1"), Art("health0"));
        Make("Slot1", -6, 9, sprite: "empty").AddComponent<PickUpGui>().antimatter = Art("antimatter");
        Make("Slot2", -5, 9, sprite: "empty").AddComponent<PickUpGui2>().antimatter = Art("antimatter");
        Make("Slot3", -4, 9, sprite: "empty").AddComponent<PickUpGui3>().antimatter = Art("antimatter");
        // The four slots sit one unit apart from x -6 to -3, each with its own script class.
        Make("Slot4", -3, 9, sprite: "empty").AddComponent<PickUpGui4>().antimatter = Art("antimatter");

        DirectionArrow4Ship arrow = Make("Arrow", parent: player.transform, sprite: "arrow", active: false).AddComponent<DirectionArrow4Ship>();
        arrow.target = arrow.transform;
        // The four pickups stand 4 units apart along z, from 4 to 16, each solid with radius 0.5
        // and each copying the same effect prefab.
        arrow.target1 = MakePickUp("PickUp1", 0, 4, pickUpEffect);
        arrow.target2 = MakePickUp("PickUp2", 0, 8, pickUpEffect);
        arrow.target3 = MakePickUp("PickUp3", 0, 12, pickUpEffect);
        arrow.target4 = MakePickUp("PickUp4", 0, 16, pickUpEffect);

        // The three shooters share position, targets and firing values through Shooter, and the
        // tuples then give each its own speeds and distances.
        EnemyControl2 fighter = Shooter<EnemyControl2>("Fighter", -12, 8, player.transform, explosion, enemyShot.transform);
        (fighter.speed, fighter.distanceToStop, fighter.distanceToKeep) = (2, 8, 4);
        fighter.gameObject.AddComponent<FaceNorth>().camera = camera.transform;
        EnemyControlYellow1 rammer = Shooter<EnemyControlYellow1>("Rammer", 0, -12, player.transform, explosion, enemyShot.transform);
        (rammer.speed, rammer.distanceToKeep, rammer.distanceToShoot) = (3, 6, 3);
        Shooter<TurretControl>("Turret", -6, 0, player.transform, explosion, enemyShot.transform).distanceToKeep = 4;

        GameObject mine = Enemy("Mine", 12, -12);
        // Enemy gives every enemy drag 0, so the mine's drag is raised afterwards.
        mine.GetComponent<Rigidbody>().drag = 2;
        FollowPlayer homing = mine.AddComponent<FollowPlayer>();
        (homing.playerToFollow, homing.speed, homing.distanceToStop) = (player.transform, 20, 6);
        DestroyByContact2 contact = mine.AddComponent<DestroyByContact2>();
        (contact.playerToDestroy, contact.instantiator) = (player, explosion);

        // A static obstacle: radius 1 at (4, 0, -4), with the "Obstacle" tag.
        Solid(Make("Obstacle", 4, -4, sprite: "asteroid", tag: "Obstacle"), 1);
        GameObject boundary = Make("Boundary");
        // A radius of 30 around the origin contains the whole ±20 play area, so bodies overlap it
        // from the start.
        Solid(boundary, 30);
        boundary.AddComponent<DestroyByBoundary>();

        // Lines 3 and 7 are of one length.
        TypeWriterEffect writer = Canvas<TypeWriterEffect>(false, "Pilot: Where am I?", "El: You dropped out near the cells.",
            "Pilot: So, how many?", "El: Four. Bring them all.", "Pilot: Anything else?", "El: Hostiles. Shoot first.",
            "El: Follow the arrow.", "El: Good luck.");
        // The controller and the writer share one canvas, which starts inactive.
        controller.canvasObject = writer.canvasObject;
        writer.arrow = arrow.gameObject;

        // Only the fade-in is active from the start. The win and lose fades wait, inactive, in the
        // controller.
        Fade<TransitionL1In>("FadeIn", 0, 2).gameObject.SetActive(true);
        controller.fadeOut = Fade<TransitionL1Out>("FadeWin", 1, 1).gameObject;
        controller.fadeOut2 = Fade<TransitionL1Out2>("FadeLose", 1, 1).gameObject;
    }

    static Sprite Art(string name) => new Sprite { name = name };

    /// <summary>
    /// The object is made in the scene first and then removed by Engine.Prefab, together with its
    /// children.
    /// </summary>
    static GameObject Prefab(string name, string sprite, string tag = "Untagged") =>
        Engine.Prefab(Make(name, sprite: sprite, tag: tag));

    static GameObject Shot(string name, string tag)
    {
        GameObject shot = Prefab(name, "shot", tag);
        // The shot prefab is a small body (radius 0.2, no drag), so copies of it raise trigger
        // messages against anything solid they reach.
        Body(shot, 0.2f);
        return shot;
    }

    static GameObject Enemy(string name, float x, float z)
    {
        // The sprite name is the lower-cased object name: "Fighter" gets "fighter".
        GameObject enemy = Make(name, x, z, sprite: name.ToLower(), tag: "Enemy");
        Body(enemy, 0.5f);
        return enemy;
    }

    /// <summary>An enemy that follows the player, fires the enemy shot now and then and explodes when shot.</summary>
    static T Shooter<T>(string name, float x, float z, Transform player, GameObject explosion, Transform shot)
        where T : MonoBehaviour, new()
    {
        T enemy = Enemy(name, x, z).AddComponent<T>();
        Set(enemy, "playerToFollow", player);
        Set(enemy, "instantiator", explosion);
        Set(enemy, "bulletShot", shot);
        // Floats are boxed as floats, as SetValue needs for float fields.
        Set(enemy, "delayMin", 1f);
        Set(enemy, "delayMax", 2f);
        Set(enemy, "distance", 0.6f);
        return enemy;
    }

    /// <summary>
    /// The pickup is solid but has no body, so it notices only bodies such as the player or shots.
    /// Returning its transform lets the arrow keep it as a target.
    /// </summary>
    static Transform MakePickUp(string name, float x, float z, GameObject effect)
    {
        GameObject go = Make(name, x, z, sprite: "antimatter");
        Solid(go, 0.5f);
        PickUp pickUp = go.AddComponent<PickUp>();
        pickUp.scoreValue = 1;
        pickUp.instantiator = effect;
        return go.transform;
    }

    static void BuildEpilogue()
    {
        Epilogue epilogue = Make("Epilogue").AddComponent<Epilogue>();
        // The two times, 20 and 40, are set directly on the Epilogue script.
        epilogue.time = 20;
        epilogue.time2 = 40;
        // Unlike the other canvases, this one starts active.
        TypeWriterEffectEpilogue writer = Canvas<TypeWriterEffectEpilogue>(true, "El: You made it back.",
            "Pilot: With all four cells.", "El: The portal is open.", "Pilot: Taking her home.");
        writer.portal = Make("Portal", 0, 8, sprite: "portal", active: false);
        GameObject ship = Make("Ship", sprite: "ship");
        // The writer gets the ship's Rigidbody rather than its object or transform.
        writer.ship = ship.AddComponent<Rigidbody>();
        (writer.portalWait, writer.x, writer.y, writer.z, writer.endDelay) = (1, 0, 0, 30, 1);
        writer.end = Fade<TransitionEpilogueOut>("EndFade", 1, 1).gameObject;
    }

    /// <summary>Game over and Victory: Submit1 shows the fade that loads Level1, Cancel the one that quits.</summary>
    static void BuildEnd<T>(string name, string sprite) where T : MonoBehaviour, new()
    {
        T screen = Make(name, sprite: sprite).AddComponent<T>();
        // Both end screens use the same two fade classes, each with an inactive fade of value 1
        // and time 1.
        Set(screen, "fadeOut", Fade<TransitionEpilogueOut1>("FadeRetry", 1, 1).gameObject);
        Set(screen, "fadeOut2", Fade<TransitionEpilogueOut2>("FadeQuit", 1, 1).gameObject);
    }
}
