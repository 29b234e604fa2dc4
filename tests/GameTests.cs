/*
 * Tests drive the host the way the console loop does: open a scene, send commands through
 * Host.Run, then check how many active objects bear a name, the heathe fields and the Animator's
 * values. Engine and Time state is static, so test parallelization is disabled and each test
 * starts by opening a scene again. Wait lengths bracket the moment under test, for example 2.9 s
 * and then 0.2 s more around the first sheep at 3 s.
 */
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    static void Play(int scene, params string[] commands) { Host.Open(scene); Run(commands); }
    static void Run(params string[] commands) { foreach (var c in commands) Host.Run(c); }
    /// <summary>
    /// Counts only active objects, so hidden panels count as 0.
    /// </summary>
    static int Count(string name) => Engine.scene.Count(o => o.activeSelf && o.name == name);
    /// <summary>
    /// Single throws when no object or several objects bear the name. Inactive objects are
    /// included.
    /// </summary>
    static GameObject Find(string name) => Engine.scene.Single(o => o.name == name);
    static heathe Health => Host.Find<heathe>();
    /// <summary>
    /// False when the key is missing or its value is anything but boolean true.
    /// </summary>
    static bool Is(string name) => Health.GetComponent<Animator>().values.TryGetValue(name, out var v) && v is true;

    [Fact]
    public void MenuStartsTheGameAndKeepsOneMusic()
    {
        Play(0, "wait 0.1", "click stargame");
        // The game builder makes no Music, so the count of 1 shows that the menu's Music object
        // survived the load.
        Assert.Equal((1, 0, 1, 1), (Engine.loaded, Count("Menu"), Count("Player"), Count("Music")));
        Run("click home", "wait 0.1");
        // Returning to the menu builds another Music, yet only one is active.
        Assert.Equal((0, 1), (Engine.loaded, Count("Music")));
    }

    [Fact]
    public void QuitEndsTheProgram()
    {
        Play(0, "click quitgame");
        Assert.True(Engine.quit);
    }

    [Fact]
    public void OptionsAndCreditsShowAndBackHidesBoth()
    {
        Play(0, "click option", "click poductorc");
        Assert.Equal((1, 1), (Count("Options"), Count("Credits")));
        Run("click backhome");
        Assert.Equal((0, 0), (Count("Options"), Count("Credits")));
    }

    [Fact]
    public void SheepComeAt3sThenEvery2To4sAdding10()
    {
        Play(1, "press space", "wait 2.9");
        Assert.Equal(0, Count("Sheep"));
        Run("wait 0.2");
        Assert.Equal((1, "10"), (Count("Sheep"), Health.text.text));
        Run("wait 4");
        // Either one or two more sheep may come within the 4 s, so both 20 and 30 are accepted.
        Assert.Contains(Health.text.text, new[] { "20", "30" });
    }

    [Fact]
    public void SheepThatReachesThePlayerCostsScoreAndHealth()
    {
        // No key is pressed, so the first sheep reaches the player. The slider drops from 1 to 0.9
        // and two Blood objects show.
        Play(1, "wait 4.9");
        Assert.Equal(("0", 0.9f, true, 0, 2), (Health.text.text, Health.healthslider.value, Is("hit"), Count("Sheep"), Count("Blood")));
    }

    [Fact]
    public void TutorialShowsAfterTheFirstHitAndUpdownResumes()
    {
        Play(1, "wait 2.9");
        Assert.Equal(1, Count("Hint"));
        Run("wait 2.9");
        Assert.Equal((0, 0), (Count("Hint"), Count("Tutorial")));
        Run("wait 0.2");
        // At 6.0 s the tutorial is up and time is stopped, so Updown is what restarts it.
        Assert.Equal((1, 0f), (Count("Tutorial"), Time.timeScale));
        Run("click Updown");
        Assert.Equal((1f, 0, false, true), (Time.timeScale, Count("Hint2"), Is("hit"), Is("up")));
        Run("click Upup");
        Assert.False(Is("up"));
    }

    [Fact]
    public void SpinShowsTheKillZoneThatKnocksSheepOut()
    {
        // Kickdown comes before the wait, so the spin is already on when the first sheep arrives.
        Play(1, "click Kickdown", "wait 4.7");
        Assert.Equal((true, 0, 2, "10"), (Is("spin"), Count("Sheep"), Count("Blood"), Health.text.text));
        Run("click Kickup");
        Assert.Equal((false, 0), (Is("spin"), Count("KillZone")));
    }

    // Later hits bring no tutorial; at health 0 time stops.
    [Fact]
    public void GameOverAtHealthZeroShowsTheFinalScore()
    {
        Play(1, "wait 6", "press return", "wait 5");
        // Health fell, yet the time scale stayed 1, so the later hit brought no tutorial.
        Assert.Equal((true, 1f), (Health.health < 90, Time.timeScale));
        Run("wait 35", "press return");
        Assert.Equal((1, 0, 0f, 0f, "0"), (Count("GameOver"), Count("UI"), Time.timeScale, Health.healthslider.value, Health.text2.text));
    }

    [Fact]
    public void HealthStaysAtZeroAndScoreNeverGoesBelowZero()
    {
        Play(1, "wait 0.1");
        // Taking 10 from a score of 0 leaves 0. Damage of 150 is clamped to 0 health, and the
        // final text shows the score of 30.
        Health.Score(-10);
        Assert.Equal(0, Health.truescore);
        Health.Score(30);
        Health.TakeDamage(150);
        Assert.Equal((0, "30"), (Health.health, Health.text2.text));
    }

    // Return does not end the pause.
    [Fact]
    public void PauseMenuPausesResumesRetriesAndGoesHome()
    {
        Play(1, "click puaseanimation", "click Puase", "press return");
        Assert.Equal((1, 0f), (Count("PausePanel"), Time.timeScale));
        Run("click kip");
        Assert.Equal((0, 1f), (Count("PausePanel"), Time.timeScale));
        Run("click Puase", "click retry");
        // Retry reloads scene 1 with the time scale back at 1.
        Assert.Equal((1, 1f, 1), (Engine.loaded, Time.timeScale, Count("Hint2")));
        Run("click Puase", "click home");
        Assert.Equal((0, 1f), (Engine.loaded, Time.timeScale));
    }

    [Fact]
    public void MountainsComeEvery12sAndMoveFrom3_8sIntoTheGlass()
    {
        Play(1, "press space", "wait 3.7");
        var mount = Find("Mount").transform;
        // At 3.7 s the mount still sits at the spawner's (10, 0). By 4.0 s it has moved toward
        // negative z.
        Assert.Equal((10f, 0f, 1), (mount.position.x, mount.position.z, Count("Glass")));
        Run("wait 0.3");
        Assert.True(mount.position.z < 0);
        Run("wait 11.1");
        Assert.Equal((2, 0), (Count("Mount"), Count("Glass")));
    }

    [Fact]
    public void SheepThatHitsNothingIsRemovedAfter30s()
    {
        Host.Open(1);
        // With the player deactivated, the sheep has nothing to hit.
        Find("Player").SetActive(false);
        Run("wait 3.1");
        var sheep = Find("Sheep");
        Run("wait 29.8");
        // Contains checks the scene list whether or not the object is active. At 32.9 s the sheep
        // remains, and by 33.1 s it is gone.
        Assert.Contains(sheep, Engine.scene);
        Run("wait 0.2");
        Assert.DoesNotContain(sheep, Engine.scene);
    }
}
