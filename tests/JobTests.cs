/*
 * Each test starts one scene with Game.Start, which points the console at a fresh writer and
 * starts the scene, and then alternates Play calls with assertions. Every assertion therefore
 * depends on the total time waited before it, and a check made at both 1.9 s and 2.1 s after an
 * input pins an event between those two moments. The tests read the scene through object names,
 * component fields, the shown text, Engine.Scene and everything printed since Start.
 */
using UnityEngine;
using Xunit;
using static Game;

/// <summary>One test for each job of the game, played from its scene as examples/Play plays it.</summary>
public class JobTests
{
    /// <summary>
    /// Looked up by name on each use, so it follows the current scene's object. When no object has
    /// that name, Find gives null and Get throws a NullReferenceException.
    /// </summary>
    static GameController Controller => Get<GameController>("GameController");

    /// <summary>
    /// Throws once the object named Text is gone, so it is read only before the check at 589.
    /// </summary>
    static string Shown => Get<UnityEngine.UI.Text>("Text").text;

    [Fact]
    public void TitleOpensTheMenuOnJumpAndLoadsIntroTwoSecondsAfterSubmit1()
    {
        Start("Title", "hold Jump\nwait 0.3\nrelease Jump");
        Assert.NotNull(Find("Menu"));
        // Submit1 is pressed and then 1.9 s pass, so the scene is still Title at 544. After 0.2 s
        // more, 2.1 s in all, it is Intro, which puts the load between those two times.
        Play("wait 0.3\npress Jump\npress Submit1\nwait 1.9");
        Assert.Null(Find("Menu"));
        Assert.True(Get<SpriteRenderer>("Fade").material.color.a > 0.5f);
        Assert.Equal("Title", Engine.Scene);
        Play("wait 0.2");
        Assert.Equal("Intro", Engine.Scene);
        // Printed holds all output since Start, and Contains ignores order, so these checks pass
        // whichever sound came first.
        Assert.Contains("sound MenuSound", Printed);
        Assert.Contains("sound StartSound", Printed);
    }

    [Fact]
    public void IntroTypesItsLinesThroughTheDetoursAndLoadsLevel1()
    {
        // Canvas is absent at 0.9 s, FaceEl is present at 1.1 s, and by 1.4 s FaceEl3 has taken
        // its place.
        Start("Intro", "wait 0.9");
        Assert.Null(Find("Canvas"));
        Play("wait 0.2");
        Assert.NotNull(Find("FaceEl"));
        Play("wait 0.3");
        Assert.Null(Find("FaceEl"));
        Assert.NotNull(Find("FaceEl3"));

        Play("wait 1.6\npress Submit1\nwait 2\npress Submit1\nwait 2\npress Submit1\nwait 2\npress Submit1");
        TypeWriterEffect2 writer = Get<TypeWriterEffect2>("Text");
        Assert.Equal(99, writer.nextplease);
        Assert.NotNull(Find("Ship2"));
        Assert.Null(Find("Ship1"));
        // When music is an engine object, == goes through Object's operator, which also treats a
        // destroyed object as null.
        Assert.True(writer.music == null);

        // A press while the interlude still types hands over to line 5, which types alone and out.
        Play("wait 0.1\npress Submit1\nwait 0.12");
        Assert.StartsWith(Shown, writer.fullText5);
        Play("wait 2.1");
        Assert.NotNull(Find("PilotAlert"));
        Assert.Equal(9, writer.nextplease);
        Assert.Equal(writer.fullText5, Shown);
        // Line 6, typed out without a press, drops out dropOutTime later.
        Play("press Submit1\nwait 2.4");
        Assert.Equal(101, writer.nextplease);
        // The interlude's replay ends within the animation and leaves the state to it.
        Play("press Submit1\nwait 1");
        Assert.NotNull(Find("Animation"));
        Assert.Equal(101, writer.nextplease);
        Play("wait 1.1\npress Submit1\nwait 1.4");
        Assert.Equal(13, writer.nextplease);
        Assert.Equal(writer.fullText7, Shown);

        Play("press Submit1");
        Assert.NotNull(Find("Fade"));
        Assert.Null(Find("Text"));
        Play("wait 2.1");
        Assert.Equal("Level1", Engine.Scene);
    }

    [Fact]
    public void BriefingClearsTheFadeAndHandsTheShipOverAtItsEnd()
    {
        Start("Level1", "wait 1.5");
        Assert.False(Get<PlayerController>("Player").enabled);
        Assert.False(Get<PlayerBehaviour>("Player").enabled);
        Assert.NotNull(Find("Pilot"));
        // This check expects the shown text to begin with the literal Pilot.
        Assert.StartsWith("Pilot", Shown);
        Play("wait 1.6");
        // FadeIn is gone 3.1 s after the scene starts.
        Assert.Null(Find("FadeIn"));

        // Lines 3 and 7 of the briefing are of one length.
        Play(Briefing);
        Assert.NotNull(Find("Arrow"));
        Assert.True(Get<PlayerController>("Player").enabled);
        Assert.True(Get<PlayerBehaviour>("Player").enabled);
        Assert.Null(Find("Canvas"));
    }

    [Fact]
    public void TheSticksPushAndTurnTheShipAndTheMouseTakesAimingBack()
    {
        // Nothing has moved the mouse before this, so the cursor sits at the screen middle that
        // Input.Clear sets, (400, 300).
        Start("Level1", Briefing + "\naxis xMove 1\nwait 1");
        Assert.True(Player.position.x > 1.5f);
        Assert.Equal(0f, Player.position.z, 2);
        Assert.True(Player.up.x > 0.99f);
        Assert.Equal(1f, Get<Animator>("Player").GetFloat("Speed"));
        Assert.Equal(Player.position.x, Find("Main Camera").transform.position.x, 2);
        Assert.False(Get<PlayerBehaviour>("Player").enabled);

        Play("wait 8");
        // After nine seconds of push, x stays between 19 and 20.1 and y stays exactly 0.
        Assert.InRange(Player.position.x, 19f, 20.1f);
        Assert.Equal(0f, Player.position.y);

        // Moving to 200 300 is a move of 200 pixels left of the middle, and a yaw near 270 means
        // forward points along -x.
        Play("axis xMove 0\nmouse 200 300\nhold W\nwait 0.5\nrelease W");
        Assert.True(Get<PlayerBehaviour>("Player").enabled);
        Assert.True(Player.position.z > 0.5f);
        Assert.InRange(Player.rotation.eulerAngles.y, 265f, 275f);
        Assert.InRange(Find("Crosshair").transform.rotation.eulerAngles.y, 265f, 275f);
    }

    [Fact]
    public void ShotsFlyHitAndGoAndTheirEffectsGoAfterASecondAndAHalf()
    {
        // Count only counts objects that are active in the hierarchy, so a destroyed shot or
        // effect counts 0. The effects are still counted 1 s after the shot and gone 2.2 s after
        // it.
        Start("Level1", Briefing + "\naxis xShoot -1\nwait 0.1\naxis xShoot 0\nwait 1");
        Assert.Null(Find("Turret"));
        Assert.Equal(0, Count("StickShot"));
        Assert.Equal(1, Count("Explosion"));
        Assert.Equal(1, Count("Impact"));
        Play("wait 1.2");
        Assert.Equal(0, Count("Explosion") + Count("Impact"));

        Play("mouse 200 300\nwait 0.5\nclick\nwait 0.5");
        // With the cursor left of the middle, the mouse shot flies toward -x, more than 1 unit
        // past the ship after 0.5 s.
        Assert.True(Find("MouseShot").transform.position.x < Player.position.x - 1f);
        Play("wait 2.6");
        Assert.Equal(0, Count("MouseShot"));
    }

    [Fact]
    public void AStickShotThatLeavesTheBoundaryIsGoneBeforeItsTimer()
    {
        Start("Level1", Briefing);
        // The pose is set straight after the briefing, so the shot starts near x 19. It is still
        // counted 0.5 s after firing and gone by 1.3 s.
        Player.position = new Vector3(19, 0, 0);
        Play("axis xShoot 1\nwait 0.1\naxis xShoot 0\nwait 0.5");
        Assert.Equal(1, Count("StickShot"));
        Play("wait 0.8");
        Assert.Equal(0, Count("StickShot"));
    }

    [Fact]
    public void TheFighterClosesInCirclesAndFires()
    {
        Start("Level1", Briefing);
        Player.position = new Vector3(-12, 0, 2);
        Play("wait 2");
        Assert.InRange(Vector3.Distance(Find("Fighter").transform.position, Player.position), 3.5f, 4.5f);
        Assert.NotEqual(-12f, Find("Fighter").transform.position.x, 1);
        // A pitch of 90 is the rotation that LookRotation gives for a view straight down.
        Assert.Equal(90f, Find("Fighter").transform.rotation.eulerAngles.x, 1);
        Assert.True(Count("EnemyShot") >= 1);
    }

    [Fact]
    public void HitsCostHealthUntilTheShipExplodesOnceAndGameoverLoads()
    {
        Start("Level1", Briefing);
        for (int hit = 1; hit <= 3; hit++)
        {
            // Each round puts the ship back on the same spot. On hit 1 health becomes 2 and the
            // bar's sprite becomes health2. The 1.1 s wait then spaces the next hit.
            Player.position = new Vector3(3.2f, 0, -3.2f);
            Play("wait 0.1");
            Assert.Equal(3 - hit, Controller.health);
            Assert.Equal("health" + (3 - hit), Sprite("HealthBar"));
            Play("wait 1.1");
        }
        // Split yields one more piece than there are matches, so the minus one counts the sound
        // Player lines, here 3.
        Assert.Equal(3, Printed.Split("sound Player").Length - 1);
        Assert.Null(Find("Player"));
        Assert.Equal(1, Count("Explosion"));
        Assert.NotNull(Find("FadeLose"));
        Play("wait 2");
        Assert.Equal("Gameover", Engine.Scene);
    }

    [Fact]
    public void PickupsFillTheSlotsAndTheFourthLeadsToEpilogue()
    {
        // The cursor at 500 300 shows the crosshair texture, and at 10 10 the texture is cleared.
        Start("Level1", Briefing + "\nmouse 500 300\nwait 0.1");
        Assert.Equal("crosshair", Cursor.texture.name);
        Play("mouse 10 10\nwait 0.1");
        Assert.Null(Cursor.texture);

        Play("axis yMove 1\nwait 1.8");
        Assert.Equal(1, Controller.score);
        Assert.Null(Find("PickUp1"));
        Assert.Equal(1, Count("PickUpEffect"));
        Assert.Equal("antimatter", Sprite("Slot1"));
        Assert.Equal("empty", Sprite("Slot2"));
        Vector3 toNext = (Find("PickUp2").transform.position - Find("Arrow").transform.position).normalized;
        // Both vectors are unit length, so a distance under 0.01 means the arrow points at
        // PickUp2.
        Assert.True(Vector3.Distance(Find("Arrow").transform.up, toNext) < 0.01f);

        Play("wait 5\naxis yMove 0");
        Assert.Equal(4, Controller.score);
        Assert.Null(Find("Arrow"));
        Assert.All(new[] { "Slot1", "Slot2", "Slot3", "Slot4" }, slot => Assert.Equal("antimatter", Sprite(slot)));
        Play("wait 1.1");
        Assert.NotNull(Find("FadeWin"));
        Play("wait 2");
        Assert.Equal("Epilogue", Engine.Scene);
    }

    [Fact]
    public void EpilogueShowsThePortalPushesTheShipAwayAndLoadsVictory()
    {
        // After two presses and three 2 s waits the third line has typed out in full, and the next
        // press opens the portal.
        Start("Epilogue", "wait 2\npress Submit1\nwait 2\npress Submit1\nwait 2");
        Assert.Equal(Get<TypeWriterEffectEpilogue>("Text").fullText3, Shown);
        Play("press Submit1");
        Assert.NotNull(Find("Portal"));
        Assert.Null(Find("EndFade"));
        Play("wait 1.1");
        Assert.True(Get<Rigidbody>("Ship").velocity.z > 0);
        Assert.NotNull(Find("EndFade"));
        Play("wait 2");
        Assert.Equal("Victory", Engine.Scene);
    }

    [Fact]
    public void GameoverRetriesLevel1TwoSecondsAfterSubmit1()
    {
        Start("Gameover", "press Submit1\nwait 1.9");
        Assert.NotNull(Find("FadeRetry"));
        Assert.Equal("Gameover", Engine.Scene);
        Play("wait 0.2");
        Assert.Equal("Level1", Engine.Scene);
    }

    [Fact]
    public void VictoryQuitsTwoSecondsAfterCancel()
    {
        Start("Victory", "press Cancel\nwait 1.9");
        Assert.NotNull(Find("FadeQuit"));
        Assert.False(Engine.HasQuit);
        Play("wait 0.2");
        Assert.True(Engine.HasQuit);
        // Removing carriage returns lets the check hold whether the console ends lines with \r\n
        // or \n.
        Assert.EndsWith("quit\n", Printed.Replace("\r", ""));
    }

    [Fact]
    public void TheDialogueTriggerStartsAConversationThatEachSubmitCarriesOn()
    {
        // Submit is a separate button name from Submit1. The ending then expects four log lines in
        // this order.
        Start("Intro", "wait 0.1\nsend DialogueTrigger TriggerDialogue\nhold Submit\nwait 0.1\nrelease Submit\npress Submit\npress Submit");
        Assert.EndsWith(
            "log Starting Conversation with El\nlog Welcome aboard.\nlog Stay sharp out there.\nlog End of conversation.\n",
            Printed.Replace("\r", ""));
    }
}
