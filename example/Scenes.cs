// The start's scene builder: the scenes that the Unity editor would hold (Splash, Scene1, Scene2), made from the real
// scripts with Inspector values, and the contacts that Unity's physics would report. The tests build through it too.
using System.Linq;
using UnityEngine;

public static class Scenes
{
    /// <summary>
    /// Whether the player stood on the ground at the last contact check; it makes the landing
    /// message fire only on the frame the player arrives, not on every frame it stands there.
    /// </summary>
    static bool grounded;

    /// <summary>
    /// Drive the game end to end: each test builds a scene through Scenes, steps Engine.Frame,
    /// feeds the Input statics and taps, then checks transforms, body speeds, GUI.drawn,
    /// PlayerPrefs and the captured console text. xUnit makes a new instance for each test, so the
    /// constructor runs before every test. It points Console at a fresh writer, clears saved prefs
    /// and zeroes tilt and axis input, because these statics would otherwise carry over between
    /// tests. Pressed buttons, keys and taps need no reset, since every frame clears them.
    /// </summary>
    public static void Load(string name)
    {
        // The hooks go in before Engine.Load, which calls build at once; later
        // Application.LoadLevel requests reuse them through Engine.Load at the end of a frame.
        Engine.build = Build;
        Engine.contacts = Contacts;
        Engine.Load(name);
    }

    static GUIStyle Style(string name) => new GUIStyle { name = name };
    static Texture Art(string name) => new Texture { name = name };

    /// <summary>
    /// Any name but Splash or Scene1 builds the Scene2 variant, which differs only in taking
    /// CallAdsAgain instead of CallAds.
    /// </summary>
    static void Build(string name)
    {
        // A new scene's player has not landed yet, so its first touch of the ground sends
        // OnCollisionEnter2D again.
        grounded = false;
        if (name == "Splash")
        {
            new GameObject("Splash").AddComponent<SplashScreen>().splash = Art("splash");
            return;
        }
        // Camera.main looks for this tag, so every Camera.main lookup reaches this camera.
        var cam = new GameObject("Main Camera") { tag = "MainCamera" };
        var player = new GameObject("Player");
        var ground = new GameObject("Ground") { tag = "ground" };
        // Player and ground start at the same y of -4. In the first frame gravity drops the player
        // about 0.004 below it (-0.196 speed times 0.02 s); Contacts snaps it back to -4 and sends
        // one ground contact.
        player.transform.position = ground.transform.position = new Vector3(0, -4, 0);
        var camera = cam.AddComponent<Camera>();
        var menu = cam.AddComponent<Menu>();
        menu.player = player.transform;
        menu.go = ground.transform;
        menu.itnaNeeche = 30;
        menu.tohIdhar = -10;
        menu.forfont = Style("font");
        menu.scorestyle = Style("score");
        menu.bgafterge = Art("panel");
        menu.GPGLeader = "LEADERBOARD_ID";
        var follow = cam.AddComponent<PlayerFollow>();
        follow.player = player.transform;
        follow.offset = 2;
        if (name == "Scene1") cam.AddComponent<CallAds>(); else cam.AddComponent<CallAdsAgain>();
        var ignore = cam.AddComponent<IgnoreCollTag>();
        ignore.layer1 = 8;
        ignore.layer2 = 9;

        var gpg = new GameObject("GPG");
        gpg.AddComponent<CallGPG>().menu = menu;
        player.AddComponent<Rigidbody2D>();
        var control = player.AddComponent<PlayerControl>();
        control.sugarSound = new AudioClip { name = "sugar" };
        control.retryTexture = Style("Retry");
        control.leaderTexture = Style("Leaderboard");
        control.achieveTexture = Style("Achievements");
        control.gpgobj = gpg.transform;
        player.AddComponent<SkyTracker>();
        var treat = new GameObject("Treat") { tag = "CAB" };
        // The constructor put the treat in the scene. Taking it out keeps its scripts from getting
        // frame calls and keeps FindGameObjectsWithTag("CAB") from counting it, so it is reached
        // only through spawn.point.
        Engine.scene.Remove(treat);
        treat.AddComponent<OnInvisible>().offset = 10;
        treat.AddComponent<RotateAroundSelf>();
        var spawn = player.AddComponent<SpawnAboveMe>();
        spawn.point = treat.transform;
        spawn.aboveMe = 6;
        spawn.frameLimit = 8;
        spawn.minCount = 5;
        spawn.firstLimit = 50;
        spawn.secondLimit = 100;
        spawn.thirdLimit = 200;
        spawn.fourthLimit = 300;
        spawn.fifthLimit = 400;
        player.AddComponent<RotationDetect>();

        var bg = new GameObject("Background");
        bg.AddComponent<Renderer>();
        var assign = bg.AddComponent<AssignBg>();
        assign.bagha = camera;
        assign.bg = Enumerable.Range(0, 4).Select(i => Art("bg" + i)).ToArray();
        // Four textures and four colours, paired by index.
        assign.ranga = new[] { new Color(0.5f, 0.8f, 1), new Color(1, 0.7f, 0.5f), new Color(0.2f, 0.2f, 0.4f), new Color(0.9f, 0.9f, 1) };
        // Three skies 10 apart (y 0, 10 and 20) and three clouds at x 0, 5 and 10 with follow
        // offsets 0, 3 and 6, all following the one player.
        for (int i = 0; i < 3; i++)
        {
            var sky = new GameObject("Sky") { tag = "Sky" };
            sky.transform.position = new Vector3(0, 10 * i, 0);
            sky.AddComponent<DestroySky>().offset = 15;
            var cloud = new GameObject("Cloud").AddComponent<PlayerFollow>();
            cloud.transform.position = new Vector3(5 * i, 0, 0);
            cloud.player = player.transform;
            cloud.offset = 3 * i;
            cloud.move = -0.02f;
            cloud.sinvalue = 1;
        }
        new GameObject("Start").AddComponent<StartGame>().player1 = player.transform;
    }

    // The start button: its click and its message Activate.
    public static void PressStart()
    {
        GameObject.Find("Start")?.SendMessage("OnClick");
        GameObject.Find("Player")?.SendMessage("Activate");
    }

    // The player lands on the ground when it reaches it from above, and touches a treat within reach.
    static void Contacts()
    {
        var player = GameObject.Find("Player");
        if (player == null) return;
        var t = player.transform;
        var body = player.GetComponent<Rigidbody2D>();
        // Build makes a ground whenever it makes a player, so index 0 exists once the Player check
        // above has passed.
        var ground = GameObject.FindGameObjectsWithTag("ground")[0];
        var top = ground.transform.position.y;
        // Any height above the ground's top counts as airborne and clears the latch for the next
        // landing.
        if (t.position.y > top) grounded = false;
        else
        {
            // At or below the top, the player is put back on it and loses its y speed; its x speed
            // is kept.
            t.position = new Vector3(t.position.x, top, t.position.z);
            body.velocity = new Vector2(body.velocity.x, 0);
            // Example: a fall ending at y -4.3 snaps to -4 and sends one contact. Standing there
            // in later frames sends none until the player has been above -4 again.
            if (!grounded) player.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = ground });
            grounded = true;
        }
        foreach (var treat in GameObject.FindGameObjectsWithTag("CAB"))
        {
            var p = treat.transform.position;
            // Squared distance below 1, so within one unit: a treat 0.6 to the right and 0.7 above
            // gives 0.36 + 0.49 = 0.85 and counts. There is no latch here, so a treat in reach is
            // reported on every frame it stays.
            if ((p.x - t.position.x) * (p.x - t.position.x) + (p.y - t.position.y) * (p.y - t.position.y) < 1)
                player.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = treat });
        }
    }

    public static string Status()
    {
        // One line for the run command, with the last frame's drawn GUI items on a second line.
        var s = Application.loadedLevelName + $" t {Time.time:0.00}";
        var player = GameObject.Find("Player");
        if (player != null)
        {
            var p = player.transform;
            var v = player.GetComponent<Rigidbody2D>().velocity;
            s += $" player ({p.position.x:0.0}, {p.position.y:0.0}) speed ({v.x:0.0}, {v.y:0.0}) scale {p.localScale.x:0.00}"
                + " treats " + GameObject.FindGameObjectsWithTag("CAB").Length;
        }
        // HighScore reads 0 until something saves it.
        return s + " best " + PlayerPrefs.GetInt("HighScore") + " banner " + (AdMobAndroid.shown ? "on" : "off")
            + "\ndrawn: " + string.Join(", ", GUI.drawn);
    }
}
