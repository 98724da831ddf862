/*
 * Scripted xUnit checks of gameplay timing and rules, each starting a scene and feeding it a
 * newline-separated script of waits, presses, axis values and clicks through the static Game
 * helpers. Play goes on with the scene that Start opened, so each test reads as a timeline, with
 * asserts on objects, counts and component fields between steps. Most checks pair two waits that
 * bracket a threshold, one just short of it and one just past it, so each pins a duration to
 * within a fraction of a second.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Game;

/// <summary>The typewriter's states, which every dialogue rests on.</summary>
public class DialogueRules
{
    [Fact]
    public void APressCompletesTheTypingLineAndTheNextHandsOverToTheOtherSpeaker()
    {
        Start("Level1", "wait 1.4");
        TypeWriterEffect writer = Get<TypeWriterEffect>("Text");
        Assert.NotEqual(writer.fullText1, Get<Text>("Text").text);
        // A press while the first line is still typing shows all of fullText1 at once, and
        // nextplease only reaches 1 after the short wait that follows.
        Play("press Submit1");
        Assert.Equal(writer.fullText1, Get<Text>("Text").text);
        Play("wait 0.1");
        Assert.Equal(1, writer.nextplease);
        Assert.NotNull(Find("Pilot"));

        // The second press advances to line two, which swaps the speaker: Pilot is gone and El
        // appears.
        Play("press Submit1\nwait 0.1");
        Assert.Equal(2, writer.nextplease);
        Assert.Null(Find("Pilot"));
        Assert.NotNull(Find("El"));
        // With xUnit's argument order, this passes when the shown text is a prefix of fullText2,
        // so line two may still be typing.
        Assert.StartsWith(Get<Text>("Text").text, writer.fullText2);
    }

    [Fact]
    public void TheIntroDropsOutDropOutTimeAfterLineSixAndGoesOn2SecondsAfterTheAnimation()
    {
        Start("Intro", "wait 3\npress Submit1\nwait 2\npress Submit1\nwait 2\npress Submit1\nwait 2\npress Submit1\n" +
            "wait 0.5\npress Submit1\nwait 2.2\npress Submit1\nwait 0.5\npress Submit1\nwait 0.9");
        TypeWriterEffect2 writer = Get<TypeWriterEffect2>("Text");
        // The script's waits and presses bring nextplease to 10, and 0.2 s more bring it to 101.
        Assert.Equal(10, writer.nextplease);
        Play("wait 0.2");
        Assert.Equal(101, writer.nextplease);
        // A replay of the interlude that outlasts the animation stops with it.
        writer.fullText0 = new string('.', 40);
        // At 1.9 s after the press nextplease is not yet 11, and by 2.1 s it is, which pins the
        // hand-on to about two seconds.
        Play("press Submit1\nwait 1.9");
        Assert.NotEqual(11, writer.nextplease);
        Play("wait 0.2");
        Assert.Equal(11, writer.nextplease);
        Play("wait 1\npress Submit1\nwait 1.4");
        Assert.Equal(13, writer.nextplease);
    }
}

public class TitleRules
{
    [Fact]
    public void JumpIsIgnoredForAFifthOfASecondAfterEachToggle()
    {
        Start("Title", "press Jump\nwait 0.1\npress Jump");
        Assert.NotNull(Find("Menu"));
        // This press comes 0.25 s after the last toggle, so it counts and the menu goes; the press
        // 0.1 s later is ignored, or it would bring the menu back.
        Play("wait 0.15\npress Jump\nwait 0.1\npress Jump");
        Assert.Null(Find("Menu"));
    }

    [Fact]
    public void CancelFadesAndQuitsTwoSecondsLater()
    {
        // At 1.9 s the fade and the quit sound are already there, but the quit itself only comes
        // after two seconds.
        Start("Title", "press Cancel\nwait 1.9");
        Assert.NotNull(Find("Fade"));
        Assert.Contains("sound QuitSound", Printed);
        Assert.False(Engine.HasQuit);
        Play("wait 0.2");
        Assert.True(Engine.HasQuit);
    }
}

public class ShootingRules
{
    [Fact]
    public void TheFireAxesShareOneShotEveryThreeTenthsOfASecond()
    {
        // With both axes held, one shot by 0.25 s and only two by 0.45 s show one shared cooldown,
        // not one per axis.
        Start("Level1", Briefing + "\naxis xShoot 1\naxis yShoot 1\nwait 0.25");
        Assert.Equal(1, Count("StickShot"));
        Play("wait 0.2");
        Assert.Equal(2, Count("StickShot"));
    }

    [Fact]
    public void ALeftClickShootsOnlyOnceTheCooldownIsOver()
    {
        // The second click at 0.1 s falls inside the cooldown, while the third at 0.4 s lands
        // after it.
        Start("Level1", Briefing + "\nclick\nwait 0.1\nclick");
        Assert.Equal(1, Count("MouseShot"));
        Play("wait 0.3\nclick");
        Assert.Equal(2, Count("MouseShot"));
    }

    [Fact]
    public void AStickShotGoesOnAnObstacleOrAfterThreeSeconds()
    {
        // Fired toward negative y, the shot meets an obstacle within 0.8 s and leaves one Impact.
        Start("Level1", Briefing + "\naxis xShoot 1\naxis yShoot -1\nwait 0.1\naxis xShoot 0\naxis yShoot 0\nwait 0.7");
        Assert.Equal(0, Count("StickShot"));
        Assert.Equal(1, Count("Impact"));

        // Fired the other way it meets nothing, so it is still there at 2.9 s and gone by 3.1 s.
        Play("axis yShoot 1\nwait 0.1\naxis yShoot 0\nwait 2.8");
        Assert.Equal(1, Count("StickShot"));
        Play("wait 0.2");
        Assert.Equal(0, Count("StickShot"));
    }
}

/// <summary>Where each enemy stays, moves and fires, by its distance from the player.</summary>
public class EnemyRules
{
    static Vector3 Position(string name) => Find(name).transform.position;

    [Fact]
    public void TheFighterStaysPutBeyondDistanceToStop()
    {
        Start("Level1", Briefing);
        Player.position = new Vector3(-12, 0, -1);
        Play("wait 1");
        // With the player at x -12, the Fighter has not moved from z 8 after a full second.
        Assert.Equal(8f, Position("Fighter").z);
        Assert.Equal(0, Count("EnemyShot"));
    }

    [Fact]
    public void TheRammerRushesInsideDistanceToKeepFiresInsideDistanceToShootAndDiesOnContact()
    {
        Start("Level1", Briefing);
        Player.position = new Vector3(0, 0, -5.5f);
        Play("wait 0.5");
        // At z -5.5 the Rammer keeps its place; at z -7 it moves, then fires between 0.5 and 0.9 s
        // after the move, and within a further second it dies on contact.
        Assert.Equal(-12f, Position("Rammer").z);

        Player.position = new Vector3(0, 0, -7);
        Play("wait 0.5");
        Assert.True(Position("Rammer").z > -11f);
        Assert.Equal(0, Count("EnemyShot"));
        Play("wait 0.4");
        Assert.Equal(1, Count("EnemyShot"));
        Play("wait 1");
        Assert.Null(Find("Rammer"));
        Assert.Equal(1, Count("Explosion"));
    }

    [Fact]
    public void TheTurretTurnsInsideDistanceToKeepAndFiresOnlyInside1Point9()
    {
        Start("Level1", Briefing);
        Player.position = new Vector3(-3, 0, 0);
        Play("wait 0.5");
        // At x -3 the turret has turned but not fired, and the move to x -4.5 brings a shot within
        // 0.1 s.
        Assert.NotEqual(0f, Find("Turret").transform.rotation.eulerAngles.x);
        Assert.Equal(0, Count("EnemyShot"));
        Player.position = new Vector3(-4.5f, 0, 0);
        Play("wait 0.1");
        Assert.Equal(1, Count("EnemyShot"));
    }

    [Fact]
    public void TheMineHomesInsideDistanceToStopAndExplodesOnThePlayer()
    {
        Start("Level1", Briefing);
        Player.position = new Vector3(12, 0, -5.5f);
        Play("wait 0.5");
        // At z -5.5 the mine keeps its place; at z -7 it homes in, explodes and cuts health to 2.
        Assert.Equal(-12f, Position("Mine").z);

        Player.position = new Vector3(12, 0, -7);
        Play("wait 2");
        Assert.Null(Find("Mine"));
        Assert.Equal(1, Count("Explosion"));
        Assert.Equal(2, Get<GameController>("GameController").health);
    }

    [Fact]
    public void EnemyShotsGoOnThePlayerOnAnObstacleOrAfterSixSeconds()
    {
        Start("Level1", Briefing);
        Transform shot = Get<TurretControl>("Turret").bulletShot;
        // Within a second two shots end, one on the player, costing one health, and one on an
        // obstacle, each leaving an Impact; the third lasts past 5.9 s but not 6.1 s.
        Object.Instantiate(shot, new Vector3(0, 0, -2), Quaternion.Euler(90, 0, 0));
        Object.Instantiate(shot, new Vector3(4, 0, -7), Quaternion.Euler(90, 0, 0));
        Object.Instantiate(shot, new Vector3(-16, 0, -18), Quaternion.Euler(90, 0, 0));
        Play("wait 1");
        Assert.Equal(1, Count("EnemyShot"));
        Assert.Equal(2, Count("Impact"));
        Assert.Equal(2, Get<GameController>("GameController").health);
        Play("wait 4.9");
        Assert.Equal(1, Count("EnemyShot"));
        Play("wait 0.2");
        Assert.Equal(0, Count("EnemyShot"));
    }
}

public class DamageRules
{
    [Fact]
    public void NoHealthIsLostForRecoveryTimeAfterAHit()
    {
        Start("Level1", Briefing);
        GameController controller = Get<GameController>("GameController");
        Player.position = new Vector3(3.2f, 0, -3.2f);
        Play("wait 0.3");
        Assert.True(Get<Rigidbody>("Player").velocity.x < 0);
        Player.position = new Vector3(3.2f, 0, -3.2f);
        Play("wait 0.3");
        // The first placement cost one health and knocked the player toward negative x; the
        // second, 0.3 s later, cost nothing while DamageBlink shows.
        Assert.Equal(2, controller.health);
        Assert.Equal(1, Count("DamageBlink"));
        Play("wait 0.6");
        Assert.Equal(0, Count("DamageBlink"));
        // With the blink gone, 1.2 s after the hit, the next placement costs health again.
        Player.position = new Vector3(3.2f, 0, -3.2f);
        Play("wait 0.1");
        Assert.Equal(1, controller.health);
    }
}

public class EpilogueRules
{
    [Fact]
    public void Submit1LeavesForVictoryOnlyAfterTime()
    {
        // Submit1 at 19.9 s leaves the scene unchanged; at 20.1 s it loads Victory.
        Start("Epilogue", "wait 19.9\npress Submit1");
        Assert.Equal("Epilogue", Engine.Scene);
        Play("wait 0.2\npress Submit1");
        Assert.Equal("Victory", Engine.Scene);
    }

    [Fact]
    public void TheEpilogueLeavesForVictoryByItselfAfterTime2()
    {
        // With no input, the switch to Victory comes between 39.9 and 40.1 s.
        Start("Epilogue", "wait 39.9");
        Assert.Equal("Epilogue", Engine.Scene);
        Play("wait 0.2");
        Assert.Equal("Victory", Engine.Scene);
    }
}
