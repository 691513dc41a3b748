/*
 * Drives each level through text commands and checks what it prints. A test builds a Session,
 * which starts one level on its own writer, then feeds it batches of commands such as waits in
 * seconds, clicks, drags to world coordinates, key presses and shows of an object's state. Each
 * assertion looks only at the text printed by the batch it follows. So a test can prove that
 * something has not happened yet at one time and has happened a few tenths of a second later.
 */
using System.IO;
using UnityEngine;
using Xunit;

// The engine is static state: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays a level through the start, as `dotnet run` does, and returns what each batch of commands
/// printed.
/// </summary>
class Session
{
    /// <summary>
    /// Collects everything the level prints from the start; Play returns only the part a batch
    /// added.
    /// </summary>
    readonly StringWriter output = new StringWriter();

    public Session(string level)
    {
        Player.Start(level, output);
    }

    /// <summary>
    /// Notes how long the output is, runs the commands in order, then returns only the new text.
    /// For example, if 120 characters were already printed, the result is Substring(120). A call
    /// with no commands prints nothing new, so the result is empty.
    /// </summary>
    public string Play(params string[] commands)
    {
        // The builder's length gives the cut point without copying the text built so far.
        int start = output.GetStringBuilder().Length;
        foreach (string command in commands)
        {
            Player.Command(command);
        }
        return output.ToString().Substring(start);
    }

    /// <summary>
    /// Counts non-overlapping matches by splitting on them. For example, "xRed ButtonyRed Button"
    /// splits into "x", "y" and "", so three pieces give a count of 2.
    /// </summary>
    public static int Count(string text, string part)
    {
        return text.Split(part).Length - 1;
    }
}

public class MainMenuTests
{
    [Fact]
    public void MusicPlaysAndPlayLoadsScene1OneSecondAfterTheClick()
    {
        var game = new Session("MainMenu");
        // When the last wait ends, 0.9 s have passed since the click, so Scene1 must not be loaded
        // yet. The next 0.2 s bring it to 1.1 s, and then it must be loaded.
        string pressed = game.Play("wait 0.5", "click play", "wait 0.9");
        Assert.Contains("sound bg_sound plays", pressed);
        Assert.Contains("sound click plays", pressed);
        Assert.DoesNotContain("loaded Scene1", pressed);
        Assert.Contains("loaded Scene1", game.Play("wait 0.2"));
        // The music object can still be shown after Scene1 has loaded.
        Assert.Contains("bg_sound position", game.Play("show bg_sound"));
    }

    [Fact]
    public void MoreGamesAndPrivacyOpenTheirAddresses()
    {
        string output = new Session("MainMenu").Play("click moregames", "click privacy");
        Assert.Contains("open https://play.google.com/store/apps/developer?id=com.example", output);
        Assert.Contains("open https://www.example.com/privacy", output);
    }
}

public class SceneOneTests
{
    /// <summary>
    /// The first three commands wait, open the door and wait again. The remaining six drop the six
    /// lambs at points inside the zone, so [3..] replays just the drags.
    /// </summary>
    static readonly string[] LoadAllLambs =
    {
        "wait 4.2", "click door", "wait 2.2",
        "drag lamb1 -3 0.5", "drag lamb2 -2 0", "drag lamb3 -1 0", "drag lamb4 0 -0.5", "drag lamb5 -1 -1", "drag lamb6 -0.5 -1",
    };

    [Fact]
    public void AllSixLambsLoadedSendTheTruckAndNextLoadsScene2()
    {
        var game = new Session("Scene1");
        // Clicking the door before the opening wait plays no click sound.
        Assert.DoesNotContain("sound click plays", game.Play("click door"));
        // Lamb1 is dropped outside the zone at (4, 3). The assertion below expects x to read -3
        // while y stays 3.
        game.Play("wait 4.2", "click door", "wait 2.2", "drag lamb1 4 3");
        Assert.Contains("lamb1 position (-3.00, 3.00", game.Play("show lamb1"));

        // Drags all six lambs again, including lamb1 from where it ended up.
        game.Play(LoadAllLambs[3..]);
        game.Play("wait 5");
        Assert.Contains("parent truck", game.Play("show lamb6"));
        Assert.Contains("next position (4.00", game.Play("show next"));

        string next = game.Play("click next", "wait 3.1");
        Assert.Contains("ad requested: ads", next);
        Assert.Contains("sound taskcomp plays", next);
        Assert.Contains("particles Particles play", next);
        Assert.Contains("loaded Scene2", next);
    }

    [Fact]
    public void LambDroppedInTheZonesUpperPartIsLoaded()
    {
        var game = new Session("Scene1");
        // Lamb1 is dropped at y 0.5, in the zone's upper part. About 1.1 s later it must sit at
        // (-2.98, -0.80).
        game.Play("wait 4.2", "click door", "wait 2.2", "drag lamb1 -3 0.5", "wait 1.1");
        Assert.Contains("lamb1 position (-2.98, -0.80", game.Play("show lamb1"));
    }

    [Fact]
    public void ReleaseAfterTheTruckHasLeftDoesNotTurnTheDoorAgain()
    {
        var game = new Session("Scene1");
        game.Play(LoadAllLambs);
        // After the truck has gone, dragging a lamb and waiting must leave the door's rotation at
        // zero.
        game.Play("wait 5", "drag lamb1 4 3", "wait 2.5");
        Assert.Contains("rotation (0.00, 0.00, 0.00)", game.Play("show door"));
    }
}

public class SceneTwoTests
{
    [Fact]
    public void TruckDrivesAndScene3LoadsAfterSevenSeconds()
    {
        var game = new Session("Scene2");
        // For the first 6.9 s the truck must not reach x 8, the background must not reach x 6, and
        // Scene3 must not load. The extra 0.2 s below must load it.
        string driving = game.Play("wait 6.9", "show truck", "show Bg");
        Assert.Contains("sound truck_sound plays", driving);
        Assert.DoesNotContain("truck position (8.00", driving);
        Assert.DoesNotContain("Bg position (6.00", driving);
        Assert.DoesNotContain("loaded Scene3", driving);
        Assert.Contains("loaded Scene3", game.Play("wait 0.2"));
    }
}

public class SceneThreeTests
{
    [Fact]
    public void FourBeltStopsAndThreeMachineRunsBringNext()
    {
        var game = new Session("Scene3");
        string runs = "";
        for (int stop = 1; stop <= 3; stop++)
        {
            // One round stops the belt, waits 4.1 s, runs the machine and waits 3.1 s. Three
            // rounds must print each button name exactly three times.
            runs += game.Play("click slider_btn", "wait 4.1", "click machine_btn", "wait 3.1");
        }
        Assert.Equal(3, Session.Count(runs, "Red Button"));
        Assert.Equal(3, Session.Count(runs, "Green Button"));
        Assert.Contains("scale (0.00, 0.00", game.Play("show lamb2"));
        Assert.Contains("scale (1.00, 1.00", game.Play("show lamb2_dead"));

        // A fourth belt stop with no machine run must show lamb3_dead and bring the next button to
        // x 4.
        game.Play("click slider_btn", "wait 4.1", "wait 1.2");
        Assert.Contains("scale (1.00, 1.00", game.Play("show lamb3_dead"));
        Assert.Contains("next position (4.00", game.Play("show next"));
        string next = game.Play("click next", "wait 3.1");
        Assert.Contains("ad requested: ads", next);
        Assert.Contains("loaded Scene4", next);
    }

    [Fact]
    public void MachineButtonDoesNothingBeforeTheBeltStops()
    {
        // The machine button is clicked twice: before the belt is started, and 1 s after it is
        // started, short of the 4.1 s stop. Neither click may print "Red Button".
        string output = new Session("Scene3").Play("click machine_btn", "click slider_btn", "wait 1", "click machine_btn", "wait 3.1");
        Assert.DoesNotContain("Red Button", output);
    }
}

public class SceneFourTests
{
    [Fact]
    public void MachineHeldOverTheZoneBringsNextAndLoadsScene5()
    {
        var game = new Session("Scene4");
        // The machine is dropped at (0.08, -1.32) and then given 3.5 s in total.
        game.Play("wait 3.2", "drag machine 0.08 -1.32", "wait 2.5", "wait 1");
        Assert.Contains("next position (4.00", game.Play("show next"));
        Assert.Contains("loaded Scene5", game.Play("click next", "wait 3.1"));
    }

    [Fact]
    public void MachineHeldOutsideTheZoneBringsNoNext()
    {
        var game = new Session("Scene4");
        // Dropped outside the zone, the machine must stay where it was put. The next button must
        // stay at x 12 instead of coming to 4.
        game.Play("wait 3.2", "drag machine 4 2", "wait 3.5");
        Assert.Contains("machine position (4.00, 2.00", game.Play("show machine"));
        Assert.Contains("next position (12.00", game.Play("show next"));
    }
}

public class SceneFiveTests
{
    [Fact]
    public void FourPressesPumpTheFourChainsAndNextLoadsScene6()
    {
        var game = new Session("Scene5");
        // The output of the opening wait is kept, so the particle order below is checked over
        // everything printed.
        string pumped = game.Play("wait 3.1");
        for (int chain = 1; chain <= 4; chain++)
        {
            pumped += game.Play("click handle", "wait 7");
        }
        // IndexOf gives -1 for a missing line. The check below fails if any of the four is missing
        // or out of order: if water3 were missing, water2 < -1 would be false.
        int water1 = pumped.IndexOf("particles water_part1 play"), water2 = pumped.IndexOf("particles water_part2 play");
        int water3 = pumped.IndexOf("particles water_part3 play"), water4 = pumped.IndexOf("particles water_part4 play");
        Assert.True(0 <= water1 && water1 < water2 && water2 < water3 && water3 < water4);

        Assert.Contains("next position (4.00", game.Play("wait 1", "show next"));
        string next = game.Play("click next", "wait 3.1");
        Assert.Contains("ad requested: ads", next);
        Assert.Contains("loaded Scene6", next);
    }

    [Fact]
    public void DoublePressOnTheFirstChainStillLeavesChain1Next()
    {
        var game = new Session("Scene5");
        // Two quick presses on the first chain must not skip ahead: the next press must still pump
        // chain 2.
        game.Play("wait 3.1", "click handle", "click handle", "wait 7");
        Assert.Contains("particles water_part2 play", game.Play("click handle", "wait 7"));
    }
}

public class SceneSixTests
{
    [Fact]
    public void FivePiecesCutThenTheBeltSendsThemOffAndNextLoadsScene7()
    {
        var game = new Session("Scene6");
        game.Play("wait 3.6");
        string cuts = "";
        for (int piece = 1; piece <= 5; piece++)
        {
            // Each cut drags the knife to (-0.5, 0.9) and waits 3 s. The piece must then have
            // gravity on before the belt is clicked to carry it off.
            cuts += game.Play("drag knife -0.5 0.9", "wait 3");
            Assert.Contains("gravity on", game.Play("show piece" + piece));
            cuts += game.Play("click slider_btn", "wait 1.2");
        }
        Assert.Equal(5, Session.Count(cuts, "sound knife_sound plays"));

        Assert.Contains("next position (4.00", game.Play("wait 0.5", "show next"));
        Assert.Contains("loaded Scene7", game.Play("click next", "wait 3.1"));
    }

    [Fact]
    public void KnifeDraggedOutsideTheZoneCutsNothing()
    {
        var game = new Session("Scene6");
        // A knife dropped at (3, -2) must play no knife sound and leave piece1 without gravity.
        // The knife must end up at (4.39, -0.60).
        Assert.DoesNotContain("knife_sound", game.Play("wait 3.6", "drag knife 3 -2", "wait 3"));
        Assert.Contains("gravity off", game.Play("show piece1"));
        Assert.Contains("knife position (4.39, -0.60", game.Play("show knife"));
    }
}

public class SceneSevenTests
{
    /// <summary>
    /// Starts the belt, drags pieces 1 to 4 to their drop points, waits, then does the same for
    /// pieces 11 to 44, and waits again.
    /// </summary>
    static void PlacePieces(Session game)
    {
        game.Play("click slider_btn", "wait 3.1",
            "drag piece1 -3 -1.4", "drag piece2 -1 -1.3", "drag piece3 1 -1.5", "drag piece4 3 -1.3", "wait 3.5",
            "drag piece11 -3 -1.4", "drag piece22 -1 -1.3", "drag piece33 1 -1.5", "drag piece44 3 -1.3", "wait 2.5");
    }

    [Fact]
    public void FourBoxesClosedBringNextAndLoadLastScene()
    {
        var game = new Session("Scene7");
        // Clicking a box before any pieces are placed must play no click sound.
        Assert.DoesNotContain("sound click plays", game.Play("click box1"));
        PlacePieces(game);
        for (int box = 1; box <= 4; box++)
        {
            // Two clicks on a box must bring its sprite to Box-4.
            game.Play("click box" + box, "click box" + box);
            Assert.Contains("sprite Box-4", game.Play("show box" + box));
        }

        Assert.DoesNotContain("next position (12.00", game.Play("wait 1.5", "show next"));
        string next = game.Play("click next", "wait 3.1");
        Assert.Contains("ad requested: ads", next);
        Assert.Contains("loaded LastScene", next);
    }

    [Fact]
    public void BoxClickedOnceIsNotYetClosed()
    {
        var game = new Session("Scene7");
        PlacePieces(game);
        // Box1 gets only one click and the others two, so box1 must show Box-2 and the next button
        // must stay at x 12.
        game.Play("click box1", "click box2", "click box2", "click box3", "click box3", "click box4", "click box4", "wait 1.5");
        Assert.Contains("sprite Box-2", game.Play("show box1"));
        Assert.Contains("next position (12.00", game.Play("show next"));
    }
}

public class LastSceneTests
{
    /// <summary>
    /// Waits 2.1 s, then drops box1_7 up to box{count}_7 at (2.6, 0), then waits 3.1 s. It returns
    /// all the text printed along the way.
    /// </summary>
    static string LoadBoxes(Session game, int count)
    {
        string output = game.Play("wait 2.1");
        for (int box = 1; box <= count; box++)
        {
            output += game.Play("drag box" + box + "_7 2.6 0");
        }
        return output + game.Play("wait 3.1");
    }

    [Fact]
    public void SixBoxesLoadedSendTheTruckAndBringTheButtons()
    {
        var game = new Session("LastScene");
        string loaded = LoadBoxes(game, 6);
        Assert.Contains("sound yeah plays", loaded);
        Assert.Contains("sound truck_sound stops", loaded);
        // Checks that no "Exception" text was printed while the boxes were being loaded.
        Assert.DoesNotContain("Exception", loaded);
        Assert.Contains("truck position (9.00", game.Play("show truck"));
        Assert.Contains("reply position (3.50", game.Play("show reply"));
        Assert.Contains("open https://play.google.com/store/apps/details?id=com.example.app", game.Play("click rateus"));
        string home = game.Play("click home", "wait 0.1");
        Assert.Contains("ad requested: ads", home);
        Assert.Contains("loaded MainMenu", home);

        // A fresh session is started, because the first one has already moved on to MainMenu.
        game = new Session("LastScene");
        LoadBoxes(game, 6);
        Assert.Contains("loaded Scene1", game.Play("click reply", "wait 0.1"));
    }

    [Fact]
    public void FiveBoxesDoNotSendTheTruck()
    {
        var game = new Session("LastScene");
        LoadBoxes(game, 5);
        // With only five boxes, the truck must stay at x 2.64 and the home button must stay at x
        // 12.
        Assert.Contains("truck position (2.64", game.Play("show truck"));
        Assert.Contains("home position (12.00", game.Play("show home"));
    }
}

public class PauseMenuTests
{
    [Fact]
    public void PauseOpensTheMenuAndEachButtonDoesItsWork()
    {
        var game = new Session("Scene3");
        // Opening the menu must move the rate button to y 0.9, and closing it must move the button
        // back to y 4.
        string pressed = game.Play("click PauseBtn", "wait 0.6");
        Assert.Contains("rate position (-7.50, 0.90", game.Play("show rate"));
        string links = game.Play("click fb", "click rate", "wait 0.6");
        Assert.Contains("open https://www.facebook.com/com.example.app", links);
        Assert.Contains("open https://play.google.com/store/apps/details?id=com.example.app", links);
        pressed += links + game.Play("click close", "wait 0.6");
        Assert.Contains("rate position (-7.50, 4.00", game.Play("show rate"));

        string restart = game.Play("click PauseBtn", "click restart", "wait 0.6");
        Assert.Contains("loaded Scene3", restart);
        string back = game.Play("click PauseBtn", "click back", "wait 0.6");
        Assert.Contains("loaded Scene1", back);
        string home = game.Play("click PauseBtn", "click home", "wait 0.6");
        Assert.Contains("loaded MainMenu", home);
        // Counts the pause-button sound over all four batches together.
        Assert.Equal(9, Session.Count(pressed + restart + back + home, "sound PauseBtn plays"));
    }

    [Fact]
    public void RightLayoutOpensHomeAndFbLeftward()
    {
        var game = new Session("Scene3");
        // Right is set on the pause button's Pause_Menu_New before the menu opens. With it set,
        // home and fb must open to negative x.
        GameObject.Find("PauseBtn").GetComponent<Pause_Menu_New>().Right = true;
        game.Play("click PauseBtn", "wait 0.6");
        Assert.Contains("home position (-8.36, 4.00", game.Play("show home"));
        Assert.Contains("fb position (-9.14, 4.00", game.Play("show fb"));
    }

    [Fact]
    public void FoldedButtonCannotBePressed()
    {
        var game = new Session("Scene3");
        // Home is clicked before the menu has ever opened, and restart after it is closed. Neither
        // click may load a level or play the pause-button sound.
        string output = game.Play("click home", "wait 0.6");
        game.Play("click PauseBtn", "click close", "wait 0.6");
        output += game.Play("click restart", "wait 0.6");
        Assert.DoesNotContain("loaded", output);
        Assert.DoesNotContain("sound PauseBtn plays", output);
    }
}

public class EscapeTests
{
    [Theory]
    [InlineData("Scene1", "MainMenu")]
    [InlineData("Scene2", "Scene1")]
    [InlineData("Scene3", "Scene2")]
    [InlineData("Scene4", "Scene3")]
    [InlineData("Scene5", "Scene4")]
    [InlineData("Scene7", "Scene6")]
    [InlineData("LastScene", "Scene7")]
    public void EscapeLoadsTheLevelBefore(string level, string before)
    {
        // Escape in each listed level must load the level given beside it.
        Assert.Contains("loaded " + before, new Session(level).Play("key escape"));
    }
}
