// One short test for each job of the game, through its real scripts joined as the example's scenes join
// them. The engine's state is static, so the tests stay in this one class, which xunit runs in turn.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class GameTests
{
    /// <summary>
    /// xunit makes a new instance per test, so this runs before each one. Reset leaves the scene
    /// list and deltaTime alone, so they are set again, since one test changes deltaTime. Reset
    /// makes "start" active, so a test that still finds "start" has seen no load.
    /// </summary>
    public GameTests()
    {
        Engine.Reset();
        SceneManager.scenes = new[] { "start", "0.", "win", "gameover" };
        Time.deltaTime = 0.1f;
    }

    static string Scene => SceneManager.GetActiveScene().name;

    /// <summary>
    /// The labels of the last frame, since Frame empties them before each OnGUI pass.
    /// </summary>
    static string[] Drawn => GUI.labels.Select(l => l.text).ToArray();

    static void Run(int frames)
    {
        for (int i = 0; i < frames; i++)
        {
            Engine.Frame();
        }
    }

    /// <summary>
    /// The key counts for this one frame only, since Frame clears the keys at its end.
    /// </summary>
    static void Press(KeyCode key)
    {
        Input.keysDown.Add(key);
        Engine.Frame();
    }

    static GameObject[] With<T>() => Engine.objects.Where(o => o.GetComponent<T>() != null).ToArray();

    // A copy of the example's shot prefab, as a weapon makes it.
    static GameObject Shot(Type script, float x, float y = 0)
    {
        // Instantiate given a Transform returns the copy's Transform. The copy joins
        // Engine.objects; the prefab does not.
        Transform shot = (Transform)UnityEngine.Object.Instantiate(Program.Shot(script));
        shot.position = new Vector3(x, y, 0);
        return shot.gameObject;
    }

    static GameObject Wall(float x, float y)
    {
        GameObject wall = Program.Make("Wall", x, y, typeof(Collider2D));
        // A 0.3 shot overlaps this 4-unit box when its centre is within 2.15 on both axes.
        wall.GetComponent<Collider2D>().size = new Vector2(4, 4);
        return wall;
    }

    [Fact]
    public void StartScreenDrawsItsPromptAndSpaceLoadsTheLevel()
    {
        Program.Make("Start", 0, 0, typeof(StartScript));
        Engine.Frame();
        // The prompt shows in the first frame, and the scene is still the "start" that Reset left
        // active.
        Assert.Contains("Start: Press Space", Drawn);
        Assert.Equal("start", Scene);
        Press(KeyCode.Space);
        // The frame with the Space press also applies the load at its end.
        Assert.Equal("0.", Scene);
    }

    [Fact]
    public void RunSetsSpeedTurnsRightAndWalks()
    {
        GameObject player = Program.Player(0);
        Input.axes["Horizontal"] = 1;
        Engine.Frame();
        // Axis 1 gives an x speed of 5, and facing right shows as a localScale.x of -1.
        Assert.Equal(5, player.GetComponent<Rigidbody2D>().velocity.x);
        Assert.True(player.GetComponent<PlayerController>().facingRight);
        Assert.Equal(-1, player.transform.localScale.x);
        Assert.Equal("WalkRight", player.GetComponent<Animator>().state);
        Input.axes["Horizontal"] = 0;
        Engine.Frame();
        Assert.Equal("IdleRight", player.GetComponent<Animator>().state);
    }

    [Fact]
    public void JumpStartsOnlyAtRestAndShowsItsAnimation()
    {
        GameObject player = Program.Player(0);
        Press(KeyCode.Space);
        Assert.Equal(50, player.GetComponent<Rigidbody2D>().velocity.y);
        Assert.Equal("JumpLeft", player.GetComponent<Animator>().state);
        Press(KeyCode.Space);
        // Nothing here slows a body, so the y speed is still 50 at the second press. It stays 50,
        // not 100.
        Assert.Equal(50, player.GetComponent<Rigidbody2D>().velocity.y);
    }

    [Fact]
    public void FireMakesOneShotTheWayThePlayerFaces()
    {
        GameObject player = Program.Player(2, typeof(WeaponScript));
        player.GetComponent<WeaponScript>().shotPrefab = Program.Shot(typeof(ShotScript));
        Input.axes["Horizontal"] = 1;
        // This frame only turns the player right, so the shot is aimed (1, 0).
        Engine.Frame();
        Input.axes["Horizontal"] = 0;
        Press(KeyCode.F);
        GameObject shot = Assert.Single(With<ShotScript>());
        // The copy joins the frame after the one that made it, so it has not moved yet.
        Assert.Equal(player.transform.position, shot.transform.position);
        Assert.Equal(new Vector2(1, 0), shot.GetComponent<ShotMoveScript>().direction);
        Press(KeyCode.F);
        // F on the next frame adds no second shot.
        Assert.Single(With<ShotScript>());
    }

    [Fact]
    public void ShotFliesAtSpeedTimesDirectionPartByPart()
    {
        GameObject shot = Shot(typeof(ShotScript), 0);
        shot.GetComponent<ShotMoveScript>().speed = new Vector2(2, 3);
        shot.GetComponent<ShotMoveScript>().direction = new Vector2(4, -1);
        Engine.Frame();
        // Speed times direction per axis: (2 × 4, 3 × -1) is (8, -3).
        Assert.Equal(new Vector2(8, -3), shot.GetComponent<Rigidbody2D>().velocity);
    }

    [Fact]
    public void PlayersShotPassesThePlayerOnlyAndLastsTwentySeconds()
    {
        GameObject shot = Shot(typeof(ShotScript), 0);
        // Far from everything else, this shot can leave only by its timer.
        GameObject far = Shot(typeof(ShotScript), 100, 50);
        // This collider has no body, but the shot's body is enough for Triggers to test the pair.
        Program.Make("Flower Dude_4", 0, 0, typeof(Collider2D));
        Engine.Frame();
        Assert.Contains(shot, Engine.objects);
        Wall(0, 0);
        Engine.Frame();
        Assert.Contains(shot, Engine.destroyed);
        // With the first two frames, these 197 make 199 frames, or 19.9 s, so the far shot is
        // still there. Three more frames pass twenty seconds.
        Run(197);
        Assert.Contains(far, Engine.objects);
        Run(3);
        Assert.DoesNotContain(far, Engine.objects);
    }

    [Fact]
    public void EnemyHitTakesTheShotsDamageAndDiesAtZero()
    {
        GameObject enemy = Program.Make("Enemy", 0, 0, typeof(Collider2D), typeof(EnemyHealthScript));
        enemy.GetComponent<EnemyHealthScript>().hp = 3;
        GameObject shot = Shot(typeof(ShotScript), 0);
        shot.GetComponent<ShotScript>().damage = 2;
        Engine.Frame();
        // 3 hp less the shot's 2 leaves 1. The shot is removed and the enemy kept.
        Assert.Equal(1, enemy.GetComponent<EnemyHealthScript>().hp);
        Assert.Contains(shot, Engine.destroyed);
        Assert.Contains(enemy, Engine.objects);
        // A second shot with the prefab's damage ends the enemy.
        Shot(typeof(ShotScript), 0);
        Engine.Frame();
        Assert.Contains(enemy, Engine.destroyed);
    }

    [Fact]
    public void EnemyPatrolsAndTurnsAtAPlatform()
    {
        GameObject enemy = Program.Make("Enemy", 0, 0, typeof(Rigidbody2D), typeof(Collider2D), typeof(EnemyPlatformerScript));
        Engine.Frame();
        // The patrol starts leftward at speed 1.
        Assert.Equal(-1, enemy.GetComponent<Rigidbody2D>().velocity.x);
        // A Platform at the enemy's own place overlaps it at once.
        Program.Make("Edge", 0, 0, typeof(Collider2D)).tag = "Platform";
        Engine.Frame();
        Assert.Equal(1, enemy.GetComponent<Rigidbody2D>().velocity.x);
        Assert.True(enemy.GetComponent<EnemyPlatformerScript>().facingRight);
        Assert.Equal(-1, enemy.transform.localScale.x);
    }

    [Fact]
    public void EnemyFiresTheWayItFacesThenWaitsShootingRate()
    {
        GameObject enemy = Program.Make("Enemy", 0, 0, typeof(Rigidbody2D), typeof(Collider2D), typeof(EnemyPlatformerScript), typeof(EnemyWeaponScript));
        enemy.tag = "Enemy";
        enemy.GetComponent<EnemyPlatformerScript>().facingRight = true;
        Transform prefab = Program.Shot(typeof(EnemyShotScript));
        // The prefab is marked as a player's shot, but the copy the enemy fires is not, so the
        // weapon clears the mark.
        prefab.GetComponent<EnemyShotScript>().isPlayerShot = true;
        enemy.GetComponent<EnemyWeaponScript>().shotPrefab = prefab;
        Engine.Frame();
        GameObject shot = Assert.Single(With<EnemyShotScript>());
        Assert.False(shot.GetComponent<EnemyShotScript>().isPlayerShot);
        Assert.Equal(new Vector2(1, 0), shot.GetComponent<ShotMoveScript>().direction);
        // After 19 frames, or 1.9 s, there is still one shot; after 22, or 2.2 s, there are two.
        Run(18);
        Assert.Single(With<EnemyShotScript>());
        Run(3);
        Assert.Equal(2, With<EnemyShotScript>().Length);
    }

    [Fact]
    public void EnemysShotPassesEnemiesAndCornOnly()
    {
        GameObject shot = Shot(typeof(EnemyShotScript), 0);
        // The shot, the enemy and the corn all sit at the origin, so both pairs overlap in the
        // first frame.
        Program.Make("Enemy", 0, 0, typeof(Collider2D)).tag = "Enemy";
        Program.Make("Corn", 0, 0, typeof(Collider2D)).tag = "Corn";
        Engine.Frame();
        Assert.Contains(shot, Engine.objects);
        Wall(0, 0);
        Engine.Frame();
        Assert.Contains(shot, Engine.destroyed);
    }

    [Fact]
    public void PlayerHealthTakesEnemyShotsAndEndsTheGame()
    {
        GameObject player = Program.Player(0, typeof(HealthScript));
        HealthScript health = player.GetComponent<HealthScript>();
        health.hp = 3;
        GameObject shot = Shot(typeof(EnemyShotScript), 0);
        shot.GetComponent<EnemyShotScript>().damage = 2;
        Engine.Frame();
        // 3 hp less the shot's 2 leaves 1.
        Assert.Equal(1, health.hp);
        Assert.Contains(shot, Engine.destroyed);
        // A shot marked as the player's does no harm, and no scene loads.
        Shot(typeof(EnemyShotScript), 0).GetComponent<EnemyShotScript>().isPlayerShot = true;
        Engine.Frame();
        Assert.Equal(1, health.hp);
        Assert.Equal("start", Scene);
        // A fall to y -16 removes the player and loads "gameover".
        player.transform.position = new Vector3(0, -16, 0);
        Engine.Frame();
        Assert.Contains(player, Engine.destroyed);
        Assert.Equal("gameover", Scene);

        // Going to "0." first makes the second load to "gameover" visible. The frame of that load
        // also empties the scene.
        SceneManager.LoadScene("0.");
        Engine.Frame();
        player = Program.Player(0, typeof(HealthScript));
        // Zero hp when the game starts is enough to end it.
        player.GetComponent<HealthScript>().hp = 0;
        Engine.Frame();
        Assert.Contains(player, Engine.destroyed);
        Assert.Equal("gameover", Scene);
    }

    [Fact]
    public void CornIsPickedUpCountedAndShown()
    {
        // The count is static and lasts across tests, so it is zeroed first.
        EggColliderScript.eggs = 0;
        GameObject player = Program.Player(0, typeof(EggColliderScript));
        AudioClip clip = new AudioClip();
        player.GetComponent<EggColliderScript>().eggSound = clip;
        GameObject corn = Program.Make("Corn", 0, 0, typeof(Collider2D));
        corn.tag = "Corn";
        Engine.Frame();
        Assert.Contains(corn, Engine.destroyed);
        // The clip is played exactly once.
        Assert.Equal(new[] { clip }, player.GetComponent<AudioSource>().played);
        Assert.Equal(1, EggColliderScript.eggs);
        Assert.Contains("Corn: 1", Drawn);
    }

    [Fact]
    public void JumpPadBoostsOnLeavingOnly()
    {
        GameObject player = Program.Player(0, typeof(JumpPad));
        float[] boosted = { 10, 20 };
        // One pad is known by its name with no tag, the other by its "jump" tag under another
        // name.
        string[][] pads = { new[] { "jumpPad", "Untagged" }, new[] { "Spring", "jump" } };
        for (int i = 0; i < pads.Length; i++)
        {
            GameObject pad = Program.Make(pads[i][0], 0, 0, typeof(Collider2D));
            pad.tag = pads[i][1];
            // The tall box keeps the player overlapped wherever its y speed has moved it.
            pad.GetComponent<Collider2D>().size = new Vector2(1, 100);
            Engine.Frame();
            // Entering gives no boost: the y speed is 0 on the first pad and 10 on the second, as
            // it was before each pad.
            Assert.Equal(boosted[i] - 10, player.GetComponent<Rigidbody2D>().velocity.y);
            pad.transform.position = new Vector3(50, 0, 0);
            Engine.Frame();
            // Leaving adds 10: from 0 to 10 on the first pad and from 10 to 20 on the second.
            Assert.Equal(boosted[i], player.GetComponent<Rigidbody2D>().velocity.y);
        }
    }

    [Fact]
    public void CameraKeepsItsMarginFollowsAndStaysInBounds()
    {
        GameObject player = Program.Make("Flower Dude_4", 0.3f, 0.3f);
        GameObject camera = Program.Make("Camera", 0, 0, typeof(CameraFollow));
        camera.GetComponent<CameraFollow>().minXandY = new Vector2(-2, -5);
        camera.GetComponent<CameraFollow>().maxXandY = new Vector2(2, 5);
        Engine.Frame();
        // A player 0.3 off on each axis leaves the camera still.
        Assert.Equal(new Vector3(0, 0, 0), camera.transform.position);
        player.transform.position = new Vector3(5, 0, 0);
        Engine.Frame();
        // One frame moves the camera from 0 to 1, a fifth of the 5-unit gap, checked to 4 decimal
        // places.
        Assert.Equal(1, camera.transform.position.x, 4);
        player.transform.position = new Vector3(100, -100, 0);
        Engine.Frame();
        // Far past the bounds set above, the camera stops exactly at (2, -5).
        Assert.Equal(new Vector3(2, -5, 0), camera.transform.position);
    }

    [Fact]
    public void DoorLoadsTheNextLevel()
    {
        // Starting from "0." lets the load to "win" show. This frame also empties the scene first.
        SceneManager.LoadScene("0.");
        Engine.Frame();
        Program.Player(0, typeof(Lvl1));
        Wall(0, 0);
        Engine.Frame();
        // Touching a plain wall loads nothing.
        Assert.Equal("0.", Scene);
        Program.Make("door", 0, 0, typeof(Collider2D));
        Engine.Frame();
        Assert.Equal("win", Scene);
    }

    [Fact]
    public void TimerDrawsMinutesAndSeconds()
    {
        Program.Make("Timer", 0, 0, typeof(GameTimer));
        // Two frames of 62.85 s make 125.7 s, which shows as 2:05.
        Time.deltaTime = 62.85f;
        Run(2);
        Assert.Contains("2:05", Drawn);
    }

    [Fact]
    public void GameOverRestartsOnContactAndQuitsOnAFall()
    {
        GameObject player = Program.Player(0, typeof(GameOver));
        Engine.Frame();
        Assert.Contains("Walk To Start; Jump To Exit", Drawn);
        Assert.False(Application.quitRequested);
        // A fall to y -6 asks to quit, but the scene stays "start", so no load happened.
        player.transform.position = new Vector3(0, -6, 0);
        Engine.Frame();
        Assert.True(Application.quitRequested);
        Assert.Equal("start", Scene);
        Wall(0, -6);
        Engine.Frame();
        // Contact with the wall loads "0.".
        Assert.Equal("0.", Scene);
    }

    [Fact]
    public void WinIsDrawnOnlyAfterThePlayersContact()
    {
        Font seeds = new Font();
        GameObject win = Program.Make("Win", 3, 0, typeof(Collider2D), typeof(Win));
        win.GetComponent<Win>().seeds = seeds;
        GameObject player = Program.Player(0);
        // An enemy shot on the Win box gives it contact with a body, but nothing is drawn until
        // the player's own contact.
        Shot(typeof(EnemyShotScript), 3);
        Engine.Frame();
        Assert.Empty(GUI.labels);
        player.transform.position = win.transform.position;
        Engine.Frame();
        var label = Assert.Single(GUI.labels);
        Assert.Equal("You Win!", label.text);
        Assert.Equal(400, label.style.fontSize);
        Assert.Same(seeds, label.style.font);
    }
}
