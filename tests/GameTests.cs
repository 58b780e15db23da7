/*
 * Drives the game through Program's commands and checks the resulting state. The constructor sends
 * console output to a StringWriter, points PlayerPrefs at a temporary file and calls
 * Program.Start, which reloads TitleScene into the static Host. xUnit creates a new instance for
 * each test, so every test begins at the title. Play feeds command lines to Program.Run, the
 * helpers read components of the newest object with a given name, and Scenes rebuilds the order of
 * loads from the "scene" lines that Make prints.
 */
using System;
using System.IO;
using System.Linq;
using TMPro;
using UnityEngine;
using Xunit;

// Each test plays the scenes that example/ makes, through its commands, in one fresh run.
public class GameTests
{
    readonly StringWriter output = new StringWriter();

    public GameTests()
    {
        Console.SetOut(output);
        // All tests share this one file, so tests that depend on the saved high score call
        // DeleteAll first.
        PlayerPrefs.path = Path.Combine(Path.GetTempPath(), "game-tests-playerprefs.txt");
        Program.Start();
    }

    static void Play(params string[] lines)
    {
        foreach (var line in lines)
        {
            Program.Run(line);
        }
    }

    /// <summary>
    /// Last throws if no object has the name, which fails the test instead of returning null.
    /// </summary>
    static T Find<T>(string name) => Host.objects.Last(o => o.name == name).GetComponent<T>();
    static bool Exists(string name) => Host.objects.Any(o => o.name == name);
    static Vector2 Velocity(string name) => Find<Rigidbody2D>(name).velocity;
    static Player Player => Find<Player>("Player");
    static string Text(string name) => Find<TextMeshProUGUI>(name).text;
    /// <summary>
    /// Each "scene X" line loses its six-character prefix, giving for example "TitleScene Main
    /// Goal".
    /// </summary>
    string Scenes() => string.Join(" ", output.ToString().Split('\n').Where(l => l.StartsWith("scene ")).Select(l => l.Substring(6)));

    static void Goal(int score)
    {
        // Sets the static score and loads Goal directly, skipping play in Main.
        Score.score = score;
        Host.Load("Goal");
    }

    [Fact]
    public void MenuButtonsLoadTheirScenes()
    {
        Play("click GoManual", "click GoTitle", "click GoLicense", "click GoTitle", "click GoMain");
        Assert.Equal("TitleScene Manual TitleScene LicenseScene TitleScene Main", Scenes());
    }

    [Fact]
    public void EscapeQuits()
    {
        Play("key escape");
        Assert.True(Host.quit);
        Assert.EndsWith("quit", output.ToString().Trim());
    }

    [Fact]
    public void KeysRunAndTurnThePlayer()
    {
        Play("click GoMain", "key right 25");
        Assert.Equal(-5.7, Player.transform.position.x, 3);
        Assert.Equal(5, Velocity("Player").x);
        Assert.True(Find<Animator>("Player").bools["run"]);
        Play("key a");
        Assert.Equal(-5, Velocity("Player").x);
        Assert.Equal(-1, Player.transform.localScale.x);
        // "wait 0.02" is 0.02 / 0.02 = 1 frame with no key held.
        Play("wait 0.02");
        Assert.Equal(0, Velocity("Player").x);
        Assert.False(Find<Animator>("Player").bools["run"]);
    }

    [Fact]
    public void JumpsFromTheGroundNotAgainWithinSixTenths()
    {
        Play("click GoMain", "enter PlayerGround Ground", "key space", "key space");
        Assert.Equal(4.4, Velocity("Player").y, 3);
        // "wait 0.6" is 30 frames, and "mouse 1 0 0" then plays one more frame with button 1 down.
        Play("wait 0.6", "mouse 1 0 0");
        Assert.Equal(8.8, Velocity("Player").y, 3);
    }

    [Fact]
    public void ShootsAboveTheHeadTowardThePointer()
    {
        Play("click GoMain", "mouse 0 0 0");
        Assert.Equal(1, Player.bulCount);
        Assert.Equal(-7.8, Find<Transform>("Bullet(Clone)").position.x, 3);
        Assert.Equal(-2.5, Find<Transform>("Bullet(Clone)").position.y, 3);
        Play("wait 0.02");
        // The pointer (0, 0) maps to the same world point, so the expected velocity is 10 along
        // the unit vector from the shot's start (-7.8, -2.5) toward it. The distance is
        // sqrt(67.09), about 8.19, giving x about 9.52 and y about 3.05.
        Assert.Equal(10 * 7.8 / Math.Sqrt(7.8 * 7.8 + 2.5 * 2.5), Velocity("Bullet(Clone)").x, 3);
        Assert.Equal(10 * 2.5 / Math.Sqrt(7.8 * 7.8 + 2.5 * 2.5), Velocity("Bullet(Clone)").y, 3);
    }

    [Fact]
    public void BulletHurtsAfterItsFirstBounceAndGoesAtItsFifthHit()
    {
        Play("click GoMain", "mouse 0 0 0", "hit Bullet(Clone) Player");
        // After one hit the bullet is retagged, yet the player's HP is still 3.
        Assert.Equal("trueBullet", Find<Transform>("Bullet(Clone)").tag);
        Assert.Equal(3, Player.playerHP);
        Play("hit Bullet(Clone) Player", "hit Bullet(Clone) Ground", "hit Bullet(Clone) Ground");
        Assert.Equal(2, Player.playerHP);
        Assert.True(Exists("Bullet(Clone)"));
        Play("hit Bullet(Clone) Ground");
        Assert.False(Exists("Bullet(Clone)"));
    }

    [Fact]
    public void EnemiesCostHPDownToGameOver()
    {
        Play("click GoMain", "hit Enemy1 Player", "hit Spike Player", "hit Enemy2 Player", "hit Enemy3 Player");
        // Four hits bring HP from 3 to -1, while the text stops at HP:0.
        Assert.Equal(-1, Player.playerHP);
        Assert.Equal("HP:0", Text("HP"));
        Assert.True(Find<Animator>("Player").bools["gameover"]);
        Assert.Equal(RigidbodyType2D.Static, Find<Rigidbody2D>("Player").bodyType);
        Assert.Equal(0, Score.score);
        Play("wait 1.5");
        Assert.EndsWith("GameOver", Scenes());
    }

    [Fact]
    public void EnemyFiresEveryFourSecondsAndFallsToThreeHits()
    {
        // "wait 4.1" is 205 frames, and the test expects three clones, one from each enemy's
        // manager sharing the prefab.
        Play("click GoMain", "wait 4.1");
        var enemy = Find<Enemy>("Enemy1");
        Assert.True(enemy.transform.rotation.eulerAngles.z > 0);
        Assert.Equal(3, Host.objects.Count(o => o.name == "EnemyBullet(Clone)"));
        Assert.Equal(3, Velocity("EnemyBullet(Clone)").x);
        Play("hit EnemyBullet(Clone) Player", "hit EnemyBullet(Clone) Ground", "hit EnemyBullet(Clone) Ground");
        Assert.Equal(2, Player.playerHP);
        Assert.Equal(2, Host.objects.Count(o => o.name == "EnemyBullet(Clone)"));
        Play("mouse 0 0 0", "hit Bullet(Clone) Enemy1", "hit Bullet(Clone) Enemy1", "hit Bullet(Clone) Enemy1");
        Assert.True(Find<Animator>("Enemy1").bools["destroy"]);
        Play("wait 1.5");
        // The destroyed enemy tests false through Object's bool operator, while its fields stay
        // readable.
        Assert.False(enemy);
        Assert.Equal(1, enemy.eneDes);
    }

    [Fact]
    public void SpikesTurnHalfADegreeEachStep()
    {
        Play("click GoMain", "wait 0.2");
        // "wait 0.2" is 10 frames, so half a degree per frame gives 5.
        Assert.Equal(5, Find<Transform>("Spike").rotation.eulerAngles.z, 3);
        Assert.Equal(-5, Find<Transform>("Spike2").rotation.eulerAngles.z, 3);
    }

    [Fact]
    public void ShotButtonsStartTheFieldsWhichTurnAtTheManager()
    {
        Play("click GoMain", "mouse 0 0 0", "enter Bullet(Clone) UpButton", "enter Bullet(Clone) YokoButton");
        Assert.Equal(0, Velocity("MoveField").y);
        // "wait 0.3" is 15 frames, after which the button is expected gone and both fields moving
        // at 5.
        Play("wait 0.3");
        Assert.False(Exists("UpButton"));
        Assert.Equal(5, Velocity("MoveField").y);
        Assert.Equal(5, Velocity("YokoMoveField").x);
        Play("enter MoveField FieldManager", "enter YokoMoveField FieldManager");
        Assert.Equal(-5, Velocity("MoveField").y);
        Assert.Equal(-5, Velocity("YokoMoveField").x);
    }

    [Fact]
    public void PlayerAtTheGoalLoadsGoal()
    {
        Play("click GoMain", "enter Player Goal");
        Assert.Equal("TitleScene Main Goal", Scenes());
    }

    [Fact]
    public void GoalShowsScoreRankAndSavedHighScore()
    {
        PlayerPrefs.DeleteAll();
        Play("click GoMain", "mouse 0 0 0", "hit Bullet(Clone) Enemy1", "hit Bullet(Clone) Enemy1", "hit Bullet(Clone) Enemy1");
        Play("wait 1.6", "enter Player Goal");
        Assert.Equal("Score:3400", Text("ScoreText"));
        Assert.Equal("すごい！", Text("ScoreMessage"));
        Assert.Equal("HighScore: 3400", Text("HighScore"));
        Assert.Equal(3400, PlayerPrefs.GetInt("HIGH SCORE", 0));
    }

    /// <summary>
    /// Each row checks one score against its expected message, with 1499 sitting just under 1500.
    /// </summary>
    [Theory]
    [InlineData(3500, "天才")]
    [InlineData(2500, "すごい！")]
    [InlineData(1500, "ちょっとすごい")]
    [InlineData(1499, "Goal!")]
    public void RankMessageBands(int score, string message)
    {
        Goal(score);
        Assert.Equal(message, Text("ScoreMessage"));
    }

    [Fact]
    public void HighScoreKeptUntilBeatenAcrossRestartsAndClearedByKeyZero()
    {
        PlayerPrefs.DeleteAll();
        Goal(2000);
        // Start reloads the title, but the prefs file persists, so the saved 2000 outlives the
        // restart and outranks 1000.
        Program.Start();
        Goal(1000);
        Assert.Equal("HighScore: 2000", Text("HighScore"));
        // "key 0" reaches KeyCode.Alpha0, whose key name is "0". After it the saved score is
        // expected gone, so 500 becomes the high score.
        Play("key 0");
        Goal(500);
        Assert.Equal("HighScore: 500", Text("HighScore"));
    }

    [Fact]
    public void NoShotUnderABlockAndNoJumpInTheAir()
    {
        // Space is pressed before any ground contact, and the shot comes after UnderBlock touches
        // Ground.
        Play("click GoMain", "key space", "enter UnderBlock Ground", "mouse 0 0 0");
        Assert.Equal(0, Velocity("Player").y);
        Assert.Equal(0, Player.bulCount);
        Assert.False(Exists("Bullet(Clone)"));
    }

    [Fact]
    public void NoSecondShotWithinOneSecondAndLeftShotsGoLeft()
    {
        Play("click GoMain", "mouse 0 0 0", "key left", "mouse 0 0 0");
        Assert.Equal(1, Player.bulCount);
        // "wait 1" is 50 frames, after which a second shot is allowed. Because the player faced
        // left, it starts 0.4 to the player's left.
        Play("wait 1", "mouse 0 0 0");
        Assert.Equal(2, Player.bulCount);
        Assert.Equal(Player.transform.position.x - 0.4, Find<Transform>("Bullet(Clone)").position.x, 3);
    }
}
