// Does the engine host's part: builds each scene out of the game's real scripts, sets each frame's
// input, runs the frames through the stand-in and prints what the scripts showed and did.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Program
{
    /// <summary>
    /// Last value printed under each label, so Show prints a value only when it changes; Report
    /// clears it on a scene load so the new scene's values print afresh.
    /// </summary>
    static readonly Dictionary<string, string> shown = new Dictionary<string, string>();
    /// <summary>
    /// Counts frames over all scenes and is never reset by a load.
    /// </summary>
    static int frame;

    public static void Main()
    {
        // LoadScene by name takes its index from this list, so "0." is 1. A name missing from the
        // list gives -1, which Frame treats as no load, so Build must use these same names.
        SceneManager.scenes = new[] { "start", "0.", "win", "gameover" };
        // Each frame is 0.1 s, so a body moves a tenth of its velocity per frame.
        Time.deltaTime = 0.1f;
        // Only the first scene is built here; Report builds each later one when the active scene's
        // name changes.
        Build("start");
        // These calls run 42 frames in all. Each call's axis holds for all its frames, but its
        // keys count only in the first, since Frame clears the keys at its end.
        Play(1, 0);
        Play(1, 0, KeyCode.Space);
        Play(10, 1);
        Play(6, 0, KeyCode.F);
        Play(24, 1);
    }

    public static GameObject Make(string name, float x, float y, params Type[] parts)
    {
        // The constructor already adds the object to Engine.objects, so it joins the next Frame.
        GameObject go = new GameObject(name);
        go.transform.position = new Vector3(x, y, 0);
        foreach (Type part in parts)
        {
            // Parts keep this order, which is the order GetComponent searches and messages are
            // sent in.
            go.AddComponent(part);
        }
        return go;
    }

    public static GameObject Player(float x, params Type[] parts)
    {
        Type[] body = { typeof(Rigidbody2D), typeof(Collider2D), typeof(Animator), typeof(AudioSource), typeof(PlayerController) };
        // Concat puts the extra parts after the body, so the body's scripts get each message
        // first.
        return Make("Flower Dude_4", x, 0, body.Concat(parts).ToArray());
    }

    // A shot prefab, which takes no part in frames until a weapon copies it.
    public static Transform Shot(Type script)
    {
        GameObject shot = Make("Shot", 0, 0, script, typeof(ShotMoveScript), typeof(Rigidbody2D), typeof(Collider2D));
        // Taking it out right after the constructor added it keeps it out of Frame, triggers,
        // raycasts and Find, so the prefab's own scripts never start.
        Engine.objects.Remove(shot);
        // Speed times direction, per axis, makes the velocity, so a shot aimed (1, 0) moves 0.8
        // per frame.
        shot.GetComponent<ShotMoveScript>().speed = new Vector2(8, 8);
        shot.GetComponent<Collider2D>().size = new Vector2(0.3f, 0.3f);
        return shot.transform;
    }

    static void Build(string scene)
    {
        if (scene == "start")
        {
            Make("Start", 0, 0, typeof(StartScript));
        }
        else if (scene == "0.")
        {
            GameObject player = Player(0, typeof(WeaponScript), typeof(HealthScript), typeof(EggColliderScript), typeof(JumpPad), typeof(Lvl1));
            player.GetComponent<WeaponScript>().shotPrefab = Shot(typeof(ShotScript));
            player.GetComponent<HealthScript>().hp = 3;
            player.GetComponent<EggColliderScript>().eggSound = new AudioClip { name = "corn" };
            CameraFollow follow = Make("Camera", 0, 0, typeof(CameraFollow)).GetComponent<CameraFollow>();
            follow.minXandY = new Vector2(0, -2);
            follow.maxXandY = new Vector2(12, 2);
            Make("Timer", 0, 0, typeof(GameTimer));
            Make("Corn", 2, 0, typeof(Collider2D)).tag = "Corn";
            Make("Corn", 3.5f, 0, typeof(Collider2D)).tag = "Corn";
            // The patrol's edges lie low, below the shots' path.
            Make("Edge", 6.5f, -0.9f, typeof(Collider2D)).tag = "Platform";
            // A 0.3 shot at y 0 and a 1-unit edge at y -0.9 are 0.9 apart, more than their
            // half-sum of 0.65, so they never meet. The 1-unit enemy's half-sum of 1 lets it meet
            // them.
            Make("Edge", 9.5f, -0.9f, typeof(Collider2D)).tag = "Platform";
            // The enemy starts 1.5 from each edge, so it meets one after moving just over 0.5.
            GameObject enemy = Make("Enemy", 8, 0, typeof(Rigidbody2D), typeof(Collider2D), typeof(EnemyPlatformerScript), typeof(EnemyWeaponScript), typeof(EnemyHealthScript));
            enemy.tag = "Enemy";
            enemy.GetComponent<EnemyWeaponScript>().shotPrefab = Shot(typeof(EnemyShotScript));
            // The door at 14 lies past the camera's right bound of 12.
            Make("door", 14, 0, typeof(Collider2D));
        }
        else if (scene == "win")
        {
            Player(0);
            Make("Win", 3, 0, typeof(Collider2D), typeof(Win)).GetComponent<Win>().seeds = new Font { name = "seeds" };
        }
        else
        {
            Player(0, typeof(GameOver));
        }
    }

    // Runs frames with the axis held and the keys pressed in the first of them, and prints each.
    static void Play(int frames, float axis, params KeyCode[] keys)
    {
        Input.axes["Horizontal"] = axis;
        Input.keysDown.UnionWith(keys);
        Console.WriteLine($"-- axis {axis}, keys: {string.Join(", ", keys)}");
        for (int i = 0; i < frames; i++)
        {
            // The name is read before the frame, which switches scenes at its end, so Report can
            // see a change.
            string scene = SceneManager.GetActiveScene().name;
            Engine.Frame();
            frame++;
            Report(scene);
        }
    }

    static void Report(string scene)
    {
        IEnumerable<GameObject> moving = Engine.objects.Where(o => o.GetComponent<Rigidbody2D>() != null || o.GetComponent<CameraFollow>() != null);
        Console.WriteLine($"frame {frame} [{scene}]: " + string.Join(", ", moving.Select(o => o.name + " " + Where(o))));
        foreach (GameObject gone in Engine.destroyed)
        {
            Console.WriteLine($"    destroyed: {gone.name} at {Where(gone)}");
        }
        string now = SceneManager.GetActiveScene().name;
        // Frame has already emptied the scene, so Build fills the new one, whose objects start
        // next frame. Returning skips Show, so the old scene's labels are not printed as the new
        // one's.
        if (now != scene)
        {
            Console.WriteLine("    loaded: " + now);
            shown.Clear();
            Build(now);
            return;
        }
        Show("drawn", string.Join(" | ", GUI.labels.Select(l => l.text)));
        GameObject player = GameObject.Find("Flower Dude_4");
        // With no player, ?. gives null, which Show prints, as an empty value, only if something
        // was printed under that label before.
        Show("animation", player?.GetComponent<Animator>().state);
        Show("player faces right", player?.GetComponent<PlayerController>().facingRight.ToString());
        Show("player hp", player?.GetComponent<HealthScript>()?.hp.ToString());
        // The list holds every sound since the player was made, so a new sound reprints all of
        // them.
        Show("sounds", string.Join(", ", player?.GetComponent<AudioSource>().played.Select(c => c.name) ?? new string[0]));
        Show("enemy faces right", GameObject.Find("Enemy")?.GetComponent<EnemyPlatformerScript>().facingRight.ToString());
        Show("quit asked", Application.quitRequested.ToString());
    }

    // Prints a value that the scripts changed in this frame.
    static void Show(string what, string now)
    {
        // GetValueOrDefault gives null for a label not yet seen, so a null first value prints
        // nothing.
        if (shown.GetValueOrDefault(what) != now)
        {
            shown[what] = now;
            Console.WriteLine($"    {what}: {now}");
        }
    }

    /// <summary>
    /// "0.##" drops trailing zeros: 0.80 prints as 0.8 and 2.00 as 2.
    /// </summary>
    static string Where(GameObject go) => $"({go.transform.position.x:0.##}, {go.transform.position.y:0.##})";
}
