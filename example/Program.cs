// Stands in for the Unity player and the scene files: makes each scene's objects and plays them
// from typed commands (see README.md).
using System;
using System.Linq;
using TMPro;
using UnityEngine;

public static class Program
{
    /// <summary>
    /// Plays one command per input line until the input ends or Host.quit is set, for example
    /// through Application.Quit.
    /// </summary>
    public static void Main()
    {
        Start();
        string line;
        while (!Host.quit && (line = Console.ReadLine()) != null)
        {
            Run(line);
        }
    }

    /// <summary>
    /// Sets makeScene before Load because Load calls it to build the scene, and resets quit so
    /// tests can call Start again for a fresh run.
    /// </summary>
    public static void Start()
    {
        Host.quit = false;
        Host.makeScene = Make;
        Host.Load("TitleScene");
    }

    public static void Run(string line)
    {
        // Splitting drops empty entries, so a blank line yields no words, FirstOrDefault gives
        // null, and nothing happens. Arguments are read by index and parsed without checks, so a
        // missing one throws IndexOutOfRangeException and a non-number throws FormatException.
        var word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        switch (word.FirstOrDefault())
        {
            case null:
                break;
            case "key":
                // "key right 25" holds right for 25 frames, with key-down on the first frame only.
                // Without a count it plays a single frame.
                Frames(word.Length > 2 ? int.Parse(word[2]) : 1, word[1]);
                break;
            case "mouse":
                // "mouse 0 3 4" puts the pointer at (3, 4) and plays one frame in which button 0
                // reads as pressed through the key name "mouse 0".
                Input.mousePosition = new Vector3(float.Parse(word[2]), float.Parse(word[3]), 0);
                Frames(1, "mouse " + word[1]);
                break;
            case "wait":
                // Seconds become frames of Time.deltaTime, rounded to the nearest: "wait 1.5" is
                // 1.5 / 0.02 = 75 frames with no key held.
                Frames((int)Math.Round(float.Parse(word[1]) / Time.deltaTime), null);
                break;
            case "click":
                Click(word[1]);
                break;
            case "hit":
                // A hit sends the collision enter and then the exit, so both objects see the
                // contact begin and end within one command.
                Touch(word[1], word[2], "OnCollisionEnter2D", "OnCollisionExit2D");
                break;
            case "enter":
            case "exit":
                Touch(word[1], word[2], word[0] == "enter" ? "OnTriggerEnter2D" : "OnTriggerExit2D");
                break;
            case "show":
                Show();
                break;
            default:
                Console.WriteLine("unknown command: " + word[0]);
                break;
        }
        // Checked after the command so that the printed "quit" follows any output the command
        // caused.
        if (Host.quit)
        {
            Console.WriteLine("quit");
        }
    }

    /// <summary>
    /// Input is cleared after the loop, so no key stays held into a later command. A quit stops the
    /// loop early, and a count of 0 plays no frame but still clears.
    /// </summary>
    static void Frames(int count, string key)
    {
        for (int i = 0; i < count && !Host.quit; i++)
        {
            Input.Set(key, i == 0);
            Host.Frame();
        }
        Input.Set(null, false);
    }

    static GameObject Find(string name)
    {
        // LastOrDefault takes the newest object with that name, so commands on "Bullet(Clone)"
        // reach the latest shot.
        var found = Host.objects.LastOrDefault(o => o.name == name);
        if (!found)
        {
            Console.WriteLine("no object named " + name);
        }
        return found;
    }

    static Collider2D Collider(string name)
    {
        var found = Find(name);
        // GetComponent<Collider2D> also matches a CircleCollider2D, so the enemies count as having
        // a collider.
        if (found && !found.GetComponent<Collider2D>())
        {
            Console.WriteLine(name + " has no collider");
        }
        return found?.GetComponent<Collider2D>();
    }

    static void Click(string name)
    {
        var found = Find(name);
        var script = found?.GetComponent<MonoBehaviour>();
        // Only the object's first MonoBehaviour is searched, and only its public methods. The
        // first method whose name starts with OnClick becomes the handler.
        var handler = script?.GetType().GetMethods().FirstOrDefault(m => m.Name.StartsWith("OnClick"));
        if (handler != null)
        {
            handler.Invoke(script, null);
            // The handler runs outside a frame, so one frame follows; Host loads a requested scene
            // at the end of that frame.
            Frames(1, null);
        }
        else if (found)
        {
            Console.WriteLine(name + " is not a button");
        }
    }

    static void Touch(string nameA, string nameB, params string[] messages)
    {
        var a = Collider(nameA);
        var b = Collider(nameB);
        if (!a || !b)
        {
            return;
        }
        foreach (var message in messages)
        {
            var trigger = message.StartsWith("OnTrigger");
            // Trigger messages get the other Collider2D, and collision messages get a Collision2D
            // holding only the other object. For each message, a is told before b.
            Host.Send(a.gameObject, message, trigger ? b : new Collision2D { gameObject = b.gameObject });
            Host.Send(b.gameObject, message, trigger ? a : new Collision2D { gameObject = a.gameObject });
        }
        Frames(1, null);
    }

    /// <summary>
    /// Prints one line per live object: name, tag and position, then velocity, the true animator
    /// bools and text where those components exist. Numbers are shown to two decimals.
    /// </summary>
    static void Show()
    {
        foreach (var o in Host.objects)
        {
            var p = o.transform.position;
            var line = $"{o.name} {o.tag} ({p.x:0.00}, {p.y:0.00})";
            var rb = o.GetComponent<Rigidbody2D>();
            if (rb)
            {
                line += $" v({rb.velocity.x:0.00}, {rb.velocity.y:0.00})";
            }
            var anim = o.GetComponent<Animator>();
            if (anim)
            {
                line += string.Concat(anim.bools.Where(b => b.Value).Select(b => " " + b.Key));
            }
            var text = o.GetComponent<TextMeshProUGUI>();
            if (text)
            {
                line += $" \"{text.text}\"";
            }
            Console.WriteLine(line);
        }
    }

    static void Make(string scene)
    {
        // Host.Load calls this to build each scene, and tests read these "scene" lines to follow
        // the order of loads.
        Console.WriteLine("scene " + scene);
        if (scene == "TitleScene")
        {
            Add<GoMain>("GoMain");
            Add<GoManual>("GoManual");
            Add<GoLicense>("GoLicense");
            Add<GameEnd>("GameEnd");
        }
        else if (scene == "Goal")
        {
            var score = Add<ScoreText>("ScoreText");
            score.scoreText = score.With<TextMeshProUGUI>();
            var message = Add<ScoreMessage>("ScoreMessage");
            message.scoreText = message.With<TextMeshProUGUI>();
            var high = Add<HighScore>("HighScore");
            high.highScoreText = high.With<TextMeshProUGUI>();
            Add<GoTitle>("GoTitle");
        }
        else if (scene == "Main")
        {
            MakeMain();
        }
        else
        {
            // Any other scene name, such as Manual, LicenseScene or GameOver, gets only a GoTitle
            // button.
            Add<GoTitle>("GoTitle");
        }
    }

    static void MakeMain()
    {
        var player = Add<Player>("Player", "Player");
        player.With<Rigidbody2D>();
        player.With<Animator>();
        player.With<Collider2D>();
        player.speed = 5;
        player.ground = Add<PlayerGround>("PlayerGround");
        player.ground.With<Collider2D>();
        player.unblock = Add<UnderBlock>("UnderBlock");
        player.unblock.With<Collider2D>();
        player.bullet = Prefab<Bullet>("Bullet");
        Add<Collider2D>("Ground", "Ground", 0, -4.5f);

        var enemyBullet = Prefab<EnemyBullet>("EnemyBullet");
        var enemies = new Enemy[3];
        for (int i = 0; i < 3; i++)
        {
            // 3 * i - 2 places the enemies at x = -2, 1 and 4, all at y = 2, and all three
            // managers share one EnemyBullet prefab.
            enemies[i] = Add<Enemy>("Enemy" + (i + 1), "Enemy", 3 * i - 2, 2);
            enemies[i].With<CircleCollider2D>();
            enemies[i].With<Rigidbody2D>();
            enemies[i].With<Animator>();
            var manager = enemies[i].With<EnemyBulManager>();
            manager.enemy = enemies[i];
            manager.enemyBullet = enemyBullet;
        }
        Add<Spike>("Spike", "Enemy", -4, -4).With<Collider2D>();
        Add<Spike2>("Spike2", "Enemy", 4, -4).With<Collider2D>();

        var up = Add<UpButton>("UpButton", "MoveStage", -6, 0);
        up.With<Collider2D>();
        var field = Add<MoveField>("MoveField", "MoveStage", -6, -3);
        field.With<Rigidbody2D>();
        field.With<Collider2D>();
        field.up = up;
        var yoko = Add<YokoButton>("YokoButton", "MoveStage", 6, 0);
        yoko.With<Collider2D>();
        var yokoField = Add<YokoMoveField>("YokoMoveField", "MoveStage", 6, -3);
        yokoField.With<Rigidbody2D>();
        yokoField.With<Collider2D>();
        yokoField.yoko = yoko;
        Add<Collider2D>("FieldManager", "FieldManager", 0, 3);
        Add<Goal>("Goal", "Untagged", 9, -3.5f).With<Collider2D>();

        var score = Add<Score>("Score");
        score.player = player;
        score.enemy1 = enemies[0];
        score.enemy2 = enemies[1];
        score.enemy3 = enemies[2];
        var hp = Add<HPManager>("HP");
        hp.player = player;
        hp.HPtext = hp.With<TextMeshProUGUI>();
    }

    /// <summary>
    /// The GameObject constructor already registers the object in Host.objects, so this only tags
    /// it, places it at (x, y, 0) and attaches T.
    /// </summary>
    static T Add<T>(string name, string tag = "Untagged", float x = 0, float y = 0) where T : Component, new()
    {
        var o = new GameObject(name) { tag = tag };
        o.transform.position = new Vector3(x, y, 0);
        return o.AddComponent<T>();
    }

    /// <summary>
    /// Extension method that adds another component to the same object and returns it, so fields
    /// can be wired in one line.
    /// </summary>
    static T With<T>(this Component c) where T : Component, new()
    {
        return c.gameObject.AddComponent<T>();
    }

    /// <summary>
    /// Builds an object whose tag equals its name, with a Rigidbody2D and a Collider2D, then
    /// removes it from Host.objects. It therefore gets no messages or movement, and only its
    /// Instantiate copies join the scene.
    /// </summary>
    static GameObject Prefab<T>(string name) where T : Component, new()
    {
        var prefab = Add<T>(name, name);
        prefab.With<Rigidbody2D>();
        prefab.With<Collider2D>();
        Host.objects.Remove(prefab.gameObject);
        return prefab.gameObject;
    }
}
