/*
 * Drives the game through text commands (clicks, key presses, trigger entries, hits and waits)
 * sent to Program.Run, then checks the printed log and the resulting object, preference and time
 * state. Every test starts with a fresh instance, so the constructor's cleared preferences file
 * and redirected console apply to each one. StartLevel unlocks the previous level, starts the
 * program and clicks through until scene 2 loads. Play captures and then clears everything one
 * batch of commands printed. Named looks objects up in Engine.objects.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine stand-in's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test plays through the scenes that the start (example/) builds, with its commands.
public class GameTests
{
    /// <summary>
    /// Receives all console output once the constructor redirects it, and Play empties it after
    /// each read, so a Play call returns only its own commands' text.
    /// </summary>
    StringWriter output = new StringWriter();

    /// <summary>
    /// Deleting the file means every test begins with no saved keys, so no unlock or count carries
    /// over from an earlier test.
    /// </summary>
    public GameTests()
    {
        File.Delete("PlayerPrefs.txt");
        Console.SetOut(output);
    }

    // Runs the commands and returns what they printed.
    string Play(params string[] commands)
    {
        foreach (string command in commands)
        {
            Program.Run(command);
        }
        // Carriage returns are stripped so the expected strings, written with \n only, match
        // whatever newline the platform prints.
        string printed = output.ToString().Replace("\r", "");
        output.GetStringBuilder().Clear();
        return printed;
    }

    /// <summary>
    /// Levels are 1-based while levelButtons is 0-based. For example, level 3 sets "level2" to 1
    /// and clicks levelButtons[2]; level 1 needs no key.
    /// </summary>
    void StartLevel(int level)
    {
        if (level > 1)
        {
            // As the first test shows, key "levelN" unlocks level N+1, which is what lets the
            // button be pressed.
            PlayerPrefs.SetInt("level" + (level - 1), 1);
        }
        Program.Start();
        // This fails when the chosen button is still locked, because a locked press never loads
        // scene 2.
        Assert.Contains("scene 2 loaded", Play("click Play", "click " + Program.levelButtons[level - 1]));
    }

    /// <summary>
    /// Returns the first object with that name, or null; callers dereference the result directly,
    /// so a missing name ends in a NullReferenceException.
    /// </summary>
    static GameObject Named(string name)
    {
        foreach (GameObject obj in Engine.objects)
        {
            if (obj.name == name)
            {
                return obj;
            }
        }
        return null;
    }

    [Fact]
    public void LevelKeyHidesTheNextLevelsLockAndALockedLevelCannotBePressed()
    {
        // For each single key, only the lock of the next level is hidden. With "level3" set, Lock4
        // is hidden and Lock2 to Lock13 otherwise stay shown.
        for (int level = 1; level <= 12; level++)
        {
            // Cleared on every pass so that exactly one key is set when Start reads them.
            File.Delete("PlayerPrefs.txt");
            PlayerPrefs.SetInt("level" + level, 1);
            Program.Start();
            for (int other = 1; other <= 12; other++)
            {
                Assert.Equal(other != level, Named("Lock" + (other + 1)).activeSelf);
            }
        }
        // The last pass left only "level12" set, so level three is still locked here.
        string printed = Play("click Play", "click LevelThree");
        Assert.Contains("LevelThree is locked", printed);
        Assert.DoesNotContain("scene 2 loaded", printed);
    }

    [Fact]
    public void PlayOpensTheLevelSelectionAndBackReturnsWithAnAd()
    {
        Program.Start();
        Assert.Contains("sound: click\nMainPanel hidden\nLevelSelection shown\n", Play("click Play"));
        // Equal rather than Contains pins the exact order: hide, show, then the ad line.
        Assert.Equal("sound: click\nLevelSelection hidden\nMainPanel shown\nad: ShowInterstitial\n", Play("click Back"));
    }

    [Fact]
    public void SoundOnMutesAllSoundAndSoundOffUnmutes()
    {
        Program.Start();
        Assert.Contains("SoundOff shown", Play("click SoundOn"));
        // With sound muted, the click sound line disappears; Equal proves nothing else was
        // printed.
        Assert.Equal("MainPanel hidden\nLevelSelection shown\n", Play("click Play"));
        Play("click Back");
        string printed = Play("click SoundOff");
        Assert.Contains("SoundOn shown", printed);
        Assert.Contains("sound: click", Play("click Play"));
    }

    [Fact]
    public void MoreOpensThePublishersStorePage()
    {
        Program.Start();
        Assert.Contains("open URL: https://play.google.com/store/apps/developer?id=Sample%20Publisher&hl=en", Play("click More"));
    }

    [Fact]
    public void BackKeyShowsTheQuitPanelWithAdsNoClosesItAndYesQuits()
    {
        Program.Start();
        string printed = Play("key Escape");
        Assert.Contains("Quitpanel shown", printed);
        Assert.Contains("ad: ShowInterstitial", printed);
        Assert.Contains("ad: ShownativeaddsmallBottomLeft", printed);
        Assert.Contains("Quitpanel hidden", Play("click No"));
        // No only closes the panel; the game must keep running.
        Assert.False(Engine.quit);
        // Escape has to reopen the quit panel before Yes can be clicked.
        Play("key Escape");
        Assert.Contains("quitting", Play("click Yes"));
        Assert.True(Engine.quit);
    }

    [Fact]
    public void EachLevelButtonLoadsTheLevelWithItsNumberAndOnlyLevelOneResetsCount()
    {
        for (int level = 1; level <= 12; level++)
        {
            File.Delete("PlayerPrefs.txt");
            // Count starts at 5 so the test can see whether picking a level resets it; only level
            // 1 sets it to 0.
            PlayerPrefs.SetInt("count", 5);
            // Keys level1 to level11 unlock every button from 1 to 12.
            for (int done = 1; done < 12; done++)
            {
                PlayerPrefs.SetInt("level" + done, 1);
            }
            Program.Start();
            Play("click Play");
            string printed = Play("click " + Program.levelButtons[level - 1]);
            Assert.Contains("LevelSelection hidden\nLoading shown\nscene 2 loaded", printed);
            Assert.Equal(level, MainMenu.LevelSelected);
            Assert.Equal(level == 1 ? 0 : 5, PlayerPrefs.GetInt("count"));
        }
    }

    [Fact]
    public void TaxiStandsOnTheSpawnPoint()
    {
        StartLevel(1);
        Transform taxi = Named("Taxi").transform;
        Transform point = Named("SpawnPoint").transform;
        // The spawn point is checked to be away from the origin, so the match below cannot pass by
        // both sitting at zero.
        Assert.True(Vector3.Distance(new Vector3(), point.position) > 10);
        // Comparing the ToString forms rounds the components, which avoids an exact float
        // comparison.
        Assert.Equal(point.position.ToString(), taxi.position.ToString());
        Assert.Equal(point.rotation.ToString(), taxi.rotation.ToString());
    }

    [Fact]
    public void FemalePassengerBoardsAndHerDropCompletesTheLevel()
    {
        StartLevel(1);
        // Before a pickup the drop stop is hidden, so entering it only prints a message.
        Assert.Contains("no shown object tagged dropf1", Play("enter dropf1"));
        string printed = Play("enter pickf1");
        Assert.Contains("sound: f1picksound\ndropf1 shown\npickf1 destroyed", printed);
        // After one short wait, x and z of the velocity are zeroed and y stays 1: the taxi is held
        // in place while the passenger boards.
        Named("Taxi").GetComponent<Rigidbody>().velocity = new Vector3(3, 1, 3);
        Play("wait 0.1");
        Assert.Equal(new Vector3(0, 1, 0).ToString(), Named("Taxi").GetComponent<Rigidbody>().velocity.ToString());
        Assert.Contains("f1 hidden", Play("wait 5"));
        // The boarded passenger ends up as a child of the taxi.
        Assert.Equal("Taxi", Named("f1").transform.parent.gameObject.name);
        Assert.Contains("FD1 shown\nsound: f1dropsound", Play("enter dropf1"));
        // Completion comes about 3 seconds after the drop: not yet at 2.9 s, but by 3.1 s.
        Assert.DoesNotContain("LevelComplete", Play("wait 2.9"));
        printed = Play("wait 0.2");
        Assert.Contains("LevelComplete shown", printed);
        Assert.Contains("ad: ShowHeyzapAdmobUnityStartapp", printed);
        // A timeScale of 0 pauses the game after the result.
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(1, PlayerPrefs.GetInt("level1"));
    }

    [Fact]
    public void MalePassengerBoardsAndHisDropCompletesTheLevel()
    {
        StartLevel(1);
        string printed = Play("enter pickm1");
        Assert.Contains("sound: m1picksound\ndropm1 shown\npickm1 destroyed", printed);
        Assert.Contains("M1 hidden", Play("wait 5"));
        Assert.Equal("Taxi", Named("M1").transform.parent.gameObject.name);
        Assert.Contains("sound: m1dropsound\nMD1 shown", Play("enter dropm1"));
        printed = Play("wait 3.1");
        Assert.Contains("LevelComplete shown", printed);
        Assert.Contains("ad: ShowHeyzapAdmobUnityStartapp", printed);
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(1, PlayerPrefs.GetInt("level1"));
    }

    [Fact]
    public void EachPickupWalksItsPassengerToTheNearerDoorAndShowsItsOwnDropStop()
    {
        string[] passengers = { "f1", "f2", "f3", "M1", "M2", "M3" };
        string[] dropOffs = { "FD1", "FD2", "FD3", "MD1", "MD2", "MD3" };
        for (int i = 0; i < passengers.Length; i++)
        {
            // Substring(1) takes the digit. The trigger tags use lowercase f/m (pickf1, pickm1),
            // while the objects are named f1 and M1.
            string number = passengers[i].Substring(1);
            string kind = i < 3 ? "f" : "m";
            StartLevel(1);
            Play("enter pick" + kind + number);
            Transform passenger = Named(passengers[i]).transform;
            // A moveToward of 0 means Door1 and anything else means Door2; the assertion checks
            // that the chosen door is the nearer one.
            int door = passenger.GetComponent<PassengerScript>().moveToward;
            Transform other = Named(door == 0 ? "Door2" : "Door1").transform;
            Transform nearer = Named(door == 0 ? "Door1" : "Door2").transform;
            Assert.True(Vector3.Distance(passenger.position, nearer.position) < Vector3.Distance(passenger.position, other.position));
            for (int stop = 1; stop <= 3; stop++)
            {
                // Only the drop stop with the passenger's own number is shown.
                Assert.Equal(stop.ToString() == number, Named("drop" + kind + stop).activeSelf);
            }
            Assert.Contains(dropOffs[i] + " shown", Play("enter drop" + kind + number));
        }
    }

    [Fact]
    public void ProgressIsSavedUnderTheSelectedLevelsKeyAlone()
    {
        // The three ways to finish a level: a female drop, a male drop, or hitting Finish.
        string[][] endings = { new[] { "enter pickf1", "enter dropf1", "wait 3.1" }, new[] { "enter pickm1", "enter dropm1", "wait 3.1" }, new[] { "hit Finish" } };
        for (int level = 1; level <= 13; level++)
        {
            foreach (string[] ending in endings)
            {
                // There are only 12 buttons, so level 13 is started as 12 and then overwritten
                // through LevelSelected.
                StartLevel(Math.Min(level, 12));
                MainMenu.LevelSelected = level;
                // Deleting after the start clears the unlock key that StartLevel wrote, so the
                // only key left afterwards is the one saved on completion; level 13 saves none in
                // the range 1 to 13.
                File.Delete("PlayerPrefs.txt");
                Assert.Contains("LevelComplete shown", Play(ending));
                for (int key = 1; key <= 13; key++)
                {
                    Assert.Equal(key == level && level <= 12 ? 1 : 0, PlayerPrefs.GetInt("level" + key));
                }
            }
        }
    }

    [Fact]
    public void PickupsShowTheDropMarkerAndDropsShowParking()
    {
        StartLevel(1);
        // Both markers start hidden.
        Assert.False(Named("Drop").activeSelf);
        Assert.False(Named("Parking").activeSelf);
        string[] tags = { "pickf", "dropf", "pickm", "dropm" };
        foreach (string tag in tags)
        {
            Play("enter " + tag);
            Assert.True(Named("Drop").activeSelf);
            // The state carries over between passes: a drop shows Parking and the next pickup
            // hides it again, while Drop stays shown.
            Assert.Equal(tag.StartsWith("drop"), Named("Parking").activeSelf);
        }
    }

    [Fact]
    public void TouchingTheShownGuideCubeShowsTheNext()
    {
        StartLevel(1);
        Assert.True(Named("GloCube1").activeSelf);
        Assert.False(Named("GloCube2").activeSelf);
        // Each entry advances the guide by exactly one cube.
        Assert.Equal("GloCube1 hidden\nGloCube2 shown\n", Play("enter GloCube"));
        Assert.Equal("GloCube2 hidden\nGloCube3 shown\n", Play("enter GloCube"));
    }

    [Fact]
    public void TimerCountsDownWholeSecondsAndFailsAtZero()
    {
        StartLevel(1);
        Text text = Named("Timer").GetComponent<Text>();
        // The timer shows whole seconds cut down. Of 90 seconds, 89.6 remain, so it reads 1:29.
        // The fail comes between 89.8 s and 90.2 s of waiting.
        Play("wait 0.4");
        Assert.Equal("1:29", text.text);
        Assert.DoesNotContain("LevelFail", Play("wait 89.4"));
        Assert.Contains("LevelFail shown", Play("wait 0.4"));
        Assert.Equal(0, Time.timeScale);
        // After the fail the text stays frozen even though time is waited.
        string shown = text.text;
        Play("wait 1");
        Assert.Equal(shown, text.text);
    }

    [Fact]
    public void EachWheelTurnsByItsSpeedEveryFrame()
    {
        StartLevel(1);
        for (int wheel = 1; wheel <= 4; wheel++)
        {
            Transform transform = Named("Wheel" + wheel).transform;
            // The expected pose is the current rotation turned 5 × speed degrees about local X.
            // The rotated forward vectors are compared within 0.001, because q and -q are the same
            // rotation.
            Quaternion expected = transform.rotation * Quaternion.Euler(5 * transform.GetComponent<WheelRotate>().speed, 0, 0);
            Play("wait 0.1");
            Assert.True(Vector3.Distance(expected * new Vector3(0, 0, 1), transform.rotation * new Vector3(0, 0, 1)) < 0.001f);
        }
    }

    [Fact]
    public void HittingACarFailsTheLevelAndHittingPeopleOnlyPlaysSounds()
    {
        StartLevel(1);
        // Hitting people only plays sounds; Equal proves the level does not fail.
        Assert.Equal("sound: humanfemale0\nsound: humanfemale\n", Play("hit femalecolide"));
        Assert.Equal("sound: malehuman\n", Play("hit malecolide"));
        string printed = Play("hit carcolide");
        // A car hit fails the level at once and shows a different ad from the one at completion.
        Assert.Contains("sound: carcolider\nLevelFail shown\nad: ShowHeyzapAdmobUnityApplovin", printed);
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void FinishCompletesTheLevelAndCrashesFailItAfterTheirOverlay()
    {
        StartLevel(1);
        // Finish completes the level at once, with no 3-second delay.
        Assert.Contains("LevelComplete shown", Play("hit Finish"));
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(1, PlayerPrefs.GetInt("level1"));
        string[] tags = { "Crash", "Human" };
        string[] overlays = { "Crash", "HumanDead" };
        for (int i = 0; i < tags.Length; i++)
        {
            StartLevel(1);
            Assert.Contains(overlays[i] + " shown", Play("hit " + tags[i]));
            // A Crash or Human hit shows its overlay for about one second, and then the overlay is
            // hidden and the level fails.
            Assert.DoesNotContain("LevelFail", Play("wait 0.9"));
            Assert.Contains(overlays[i] + " hidden\nLevelFail shown", Play("wait 0.2"));
            Assert.Equal(0, Time.timeScale);
        }
    }
}
