/*
 * Xunit tests that play the game by text commands such as click, wait and choose, passed to
 * Commands.Run. They then read scene objects, components and PlayerPrefs to check menus, level
 * unlocking, language choice, missiles, bombers, buildings, scoring and scenery. Parallel runs are
 * turned off because every test shares the static PlayerPrefs, scene objects and Time. Helpers
 * look objects up by name, and Play opens a level by giving the one before it a star before
 * clicking through the menu.
 */
using System.Collections.Generic;
using System.Linq;
using I2.Loc;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test plays the example's scenes through its commands, from cleared PlayerPrefs.
public class GameTests
{
    /// <summary>
    /// xUnit builds a new instance for each test, so this runs before every test; the prefs file is
    /// emptied before Commands.Begin, so each run starts with no saved progress, tutorial flag or
    /// language.
    /// </summary>
    public GameTests()
    {
        PlayerPrefs.DeleteAll();
        Commands.Begin();
    }

    static void Run(params string[] lines) { foreach (var line in lines) Commands.Run(line); }
    static GameObject Find(string name) => GameObject.Find(name);
    static T Get<T>(string name) => GameObject.Find(name).GetComponent<T>();
    /// <summary>
    /// Unlike Find, which gives one object, this yields every root object with the name, so Count
    /// and Watch see each clone.
    /// </summary>
    static IEnumerable<GameObject> Named(string name) => Engine.Roots.Where(g => g.name == name);
    static int Count(string name) => Named(name).Count();
    static BuildingManager Building(string name) => Get<BuildingManager>(name);

    /// <summary>
    /// Play(30) sets LevelStars29 and Play(1) sets LevelStars0, which opens the chosen level;
    /// FirstPlay at 1 skips the tutorial, which the tutorial test shows appearing when it is left
    /// unset. The last wait lets the level load before the caller checks it.
    /// </summary>
    static void Play(int level, bool tutorialSeen = true)
    {
        if (tutorialSeen) PlayerPrefs.SetInt("FirstPlay", 1);
        PlayerPrefs.SetInt("LevelStars" + (level - 1), 1);
        Run("click StartButton", "click Level" + level, "wait 0.1");
    }

    static void WaitUntil(System.Func<bool> done, float seconds)
    {
        // Checks before every wait and gives up after seconds times ten steps (15 seconds is 150
        // waits) without failing, so the assertion after it is what reports a timeout.
        for (int i = 0; i < seconds * 10 && !done(); i++) Run("wait 0.1");
    }

    // Waits in steps of a tenth of a second and gathers every root object of that name seen meanwhile.
    static HashSet<GameObject> Watch(string name, float seconds)
    {
        var seen = new HashSet<GameObject>();
        // A set, so an object present over many steps counts once; 12 seconds means 120 waits.
        for (int i = 0; i < seconds * 10; i++)
        {
            Run("wait 0.1");
            seen.UnionWith(Named(name));
        }
        return seen;
    }

    [Fact]
    public void StartButtonOpensTheLevelList()
    {
        Assert.Null(Find("LevelUI"));
        Run("click StartButton");
        Assert.NotNull(Find("LevelUI"));
    }

    [Fact]
    public void OnlyOpenLevelsCanBeChosenAndShowTheirStars()
    {
        // Two stars on level 2 open level 3; Star1 and Star2 must sit under Level2, and Star3 must
        // not appear there.
        PlayerPrefs.SetInt("LevelStars2", 2);
        Run("click StartButton");
        // A level counts as locked when its child named Image is active.
        bool Locked(int level) => Find("Level" + level).transform.Find("Image").gameObject.activeSelf;
        Assert.Equal(new[] { false, false, false, true }, new[] { Locked(1), Locked(2), Locked(3), Locked(4) });
        Assert.Equal(new[] { true, true, false }, new[] { "Star1", "Star2", "Star3" }.Select(s => Find(s) != null && Find(s).transform.parent.parent.name == "Level2"));
        // Level 4 is locked, so the click starts no game state.
        Run("click Level4");
        Assert.Null(Find("GameState"));
        Run("click Level3", "wait 0.1");
        Assert.Equal(3, PlayerPrefs.GetInt("CurrentLevel"));
        Assert.Equal("Lv 3", Get<Text>("LevelText").text);
    }

    [Fact]
    public void ProgressShowsTheStarCountAndGrade()
    {
        PlayerPrefs.SetInt("CountStars", 7);
        PlayerPrefs.SetInt("Grade", 3);
        Run("wait 0.1");
        // The slider and the text both show the saved star count; the grade is shown as text.
        Assert.Equal(7, Get<Slider>("StarsSlider").value);
        Assert.Equal("7/180", Get<Text>("TechDataText").text);
        Assert.Equal("3", Get<Text>("GradeText").text);
    }

    [Fact]
    public void IconPreviewAddsAnImagePerSprite()
    {
        Assert.Equal(3, Find("IconPreview").GetComponentsInChildren<Image>().Length);
    }

    [Fact]
    public void LanguageButtonsAndDropdownSetTheLanguage()
    {
        var dropdown = Get<Dropdown>("LanguageDropdown");
        // The options come from the I2Languages resource in file order, so index 1 is Chinese.
        Assert.Equal(new[] { "English", "Chinese" }, dropdown.options.Select(o => o.text));
        Run("choose LanguageDropdown 1");
        Assert.Equal("Chinese", LocalizationManager.CurrentLanguage);
        Run("click English");
        Assert.Equal("English", LocalizationManager.CurrentLanguage);
    }

    [Fact]
    public void UnknownLanguagesAreIgnoredAndANegativeIndexFallsBackToTheFirst()
    {
        // The stub's CurrentLanguage setter ignores names it does not list, so applying Klingon
        // must leave Chinese in place.
        var unknown = new GameObject("Klingon").AddComponent<SetLanguage>();
        unknown._Language = "Klingon";
        Run("choose LanguageDropdown 1");
        unknown.ApplyLanguage();
        Assert.Equal("Chinese", LocalizationManager.CurrentLanguage);
        var dropdown = Get<Dropdown>("LanguageDropdown");
        // Raising the event directly skips the value setter's clamp, so -1 reaches the listeners;
        // they must bring the dropdown to 0 and the language to English.
        dropdown.onValueChanged.Invoke(-1);
        Assert.Equal(0, dropdown.value);
        Assert.Equal("English", LocalizationManager.CurrentLanguage);
    }

    [Fact]
    public void ALevelSendsItsWavesAndMissilesBlowUpOnTheGround()
    {
        Play(1);
        Assert.Equal("Lv 1", Get<Text>("LevelText").text);
        // The time slider's length is a sum of four parts, 47 in all; the restart test shows the
        // slider counting seconds.
        Assert.Equal(6 + 9 + 12 + 20, Get<Slider>("TimeSlider").maxValue);
        Assert.NotNull(Find("Wave1"));
        GameLevels.Instance.loadedLevels.enemy_levels[0][1].attack_interval = 0.1f;
        Run("wait 3");
        // The first child of EnemyContorller is the first missile; after 3 seconds it has come
        // down below 450.
        var missile = Find("EnemyContorller").transform.GetChild(0);
        Assert.True(missile.position.y < 450);
        // Once its enemy_01 model hides, the missile must lie between 0 and 60, near the ground;
        // 2.1 seconds later the object itself is gone, so it converts to false.
        WaitUntil(() => !missile.Find("enemy_01").gameObject.activeSelf, 15);
        Assert.InRange(missile.position.y, 0, 60);
        Run("wait 2.1");
        Assert.False(missile);
        // The second wave is sent within two seconds and still hides its own banner.
        WaitUntil(() => Find("Wave2") != null, 20);
        Run("wait 2.1");
        Assert.Null(Find("Wave2"));
    }

    [Fact]
    public void LaterLevelsSendCurvedMissilesTwoAtOnce()
    {
        // Level 30 has two missiles out within 2 seconds and one with enemyCurve01 within 16.5
        // seconds.
        Play(30);
        Run("wait 2");
        Assert.Equal(2, Find("EnemyContorller").transform.childCount);
        Run("wait 14.5");
        Assert.NotEmpty(Find("EnemyContorller").GetComponentsInChildren<enemyCurve01>());
    }

    [Fact]
    public void TheTutorialStopsTimeUntilClickHereAndShowsOnlyOnce()
    {
        Play(1, tutorialSeen: false);
        // At 4.1 seconds the tutorial shows and time stands still, so 5 more seconds bring no
        // step2.
        Run("wait 4.1");
        Assert.NotNull(Find("FirstPlayUI"));
        Assert.Equal(0, Time.timeScale);
        Run("wait 5");
        Assert.Null(Find("step2"));
        // The click restores time; steps 2 and 3 follow within 4 seconds, and the panel is gone 5
        // seconds later.
        Run("click ClickHereBtn", "wait 4");
        Assert.Equal(1, Time.timeScale);
        Assert.NotNull(Find("step2"));
        Assert.NotNull(Find("step3"));
        Run("wait 5");
        Assert.Null(Find("FirstPlayUI"));
        // The tutorial shows only once: after a restart neither the panel nor stopped time comes
        // back.
        Run("click PauseButton", "click Restart", "wait 5");
        Assert.Null(Find("FirstPlayUI"));
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void ATapFiresAMissileWhoseBlastDestroysTheEnemy()
    {
        Play(1, tutorialSeen: false);
        Run("wait 4.1", "click ClickHereBtn");
        var enemy = Find("EnemyContorller").transform.GetChild(0);
        // The numbers give where the tap lands; each shot fired leaves one TapPoint clone.
        Run("click ShootButton 135 300");
        Assert.Equal(1, Count("TapPoint(Clone)"));
        Run("wait 2.2");
        // 2.2 seconds later the enemy model is hidden while the enemy is still above 250, so the
        // blast hit it in the air; the marker is gone by then.
        Assert.False(enemy.Find("enemy_01").gameObject.activeSelf);
        Assert.True(enemy.position.y > 250);
        Assert.Equal(0, Count("TapPoint(Clone)"));
    }

    [Fact]
    public void NoShotLowOrPausedOrWithoutTheLauncherAndTheFifthWaitsForReload()
    {
        Play(1);
        // A tap at height 66 is too low and a tap while paused does nothing, so no marker appears.
        Run("click ShootButton 100 66", "click PauseButton", "click ShootButton 100 300", "click Continue");
        Assert.Equal(0, Count("TapPoint(Clone)"));
        // Five taps fire four shots, because the fifth waits for the reload; a single launcher
        // clone is spawned.
        for (int i = 0; i < 5; i++) Run("click ShootButton 100 300");
        Assert.Equal(4, Count("TapPoint(Clone)"));
        Assert.Equal(1, Count("missile_launcher(Clone)"));
        // After 4.2 seconds the earlier markers are gone and a tap fires again; once the launcher
        // building has lost 10 HP, no tap fires.
        Run("wait 4.2", "click ShootButton 100 300");
        Assert.Equal(1, Count("TapPoint(Clone)"));
        Building("LauncherBuilding").LoseHP(10);
        Run("wait 2", "click ShootButton 100 300");
        Assert.Equal(0, Count("TapPoint(Clone)"));
    }

    [Fact]
    public void TheBarrageFiresItsBlastsThenCoolsDown()
    {
        Play(1);
        Run("click BarrageButton");
        // The button is disabled on use; 30 distinct blasts appear over 12 seconds, and all are
        // gone at the end.
        Assert.False(Get<Button>("BarrageButton").interactable);
        Assert.Equal(30, Watch("BarrageBlast(Clone)", 12).Count);
        Assert.Equal(0, Count("BarrageBlast(Clone)"));
        // eulerAngles lies in 0 to 360, so a pitch of -54.9 to -84.1 degrees reads as 305.1 to
        // 275.9 (-60 becomes 300).
        float pitch = Find("Gun").transform.rotation.eulerAngles.x;
        Assert.InRange(pitch, 275.9f, 305.1f);
        // The cooldown must end between 24.5 and 25.1 seconds after the click (12 + 12.5, then +
        // 0.6).
        Run("wait 12.5");
        Assert.False(Get<Button>("BarrageButton").interactable);
        Run("wait 0.6");
        Assert.True(Get<Button>("BarrageButton").interactable);
    }

    [Fact]
    public void TheRadarDefendsAgainstTheNextMissilesThenStops()
    {
        Play(1);
        Run("click RadarButton");
        Assert.False(Get<Button>("RadarButton").interactable);
        // Only one radar missile flies in the first 3.5 seconds.
        var radarMissiles = Watch("RadarMissile(Clone)", 3.5f);
        var enemy = Find("EnemyContorller").transform.GetChild(0);
        Assert.Single(radarMissiles);
        Run("wait 7");
        Assert.False(enemy.Find("enemy_01").gameObject.activeSelf);
        // The enemy was destroyed above 60, not on the ground.
        Assert.True(enemy.position.y > 60);
        var data = PlayerData.Instance;
        Run("wait 9");
        // At 19.5 seconds the defence is still on with a count of 3; by 22.5 it is off and reset
        // to 0, and the button comes back by 25.5.
        Assert.Equal((true, 3), (data.getAutoFlag(), data.getAutoCount()));
        Run("wait 3");
        Assert.Equal((false, 0), (data.getAutoFlag(), data.getAutoCount()));
        Assert.False(Get<Button>("RadarButton").interactable);
        Run("wait 3");
        Assert.True(Get<Button>("RadarButton").interactable);
    }

    [Fact]
    public void BarrageAndRadarDoNothingOnceTheirBuildingIsGone()
    {
        Play(1);
        // With both buildings destroyed, neither button brings blasts or turns the radar defence
        // on.
        Building("BarrageBuilding").LoseHP(10);
        Building("RadarBuilding").LoseHP(10);
        Run("click BarrageButton", "click RadarButton");
        Assert.Empty(Watch("BarrageBlast(Clone)", 2));
        Assert.False(PlayerData.Instance.getAutoFlag());
    }

    [Fact]
    public void HitsCostBuildingsHPAndLosingAllThreeEndsTheGame()
    {
        Play(1, tutorialSeen: false);
        // By 12.6 seconds (4.1 + 8.5), hits have cost the middle building some HP but not all of
        // it, and its slider shows the same value.
        Run("wait 4.1", "click ClickHereBtn", "wait 8.5");
        var middle = Building("BarrageBuilding");
        Assert.InRange(middle.HP, 1, 9);
        Assert.Equal(middle.HP, middle.HP_Slider.GetComponent<Slider>().value);
        // Each LoseHP(10) replaces a building with its Wreck; the game-over panel shows only after
        // the third.
        foreach (var name in new[] { "LauncherBuilding", "BarrageBuilding", "RadarBuilding" })
        {
            Assert.Null(Find("GameOverPanel"));
            Building(name).LoseHP(10);
            Assert.Null(Find(name));
            Assert.NotNull(Find(name + "Wreck"));
        }
        Assert.NotNull(Find("GameOverPanel"));
        Assert.True(GameState.Instance.over);
    }

    [Fact]
    public void FinishingALevelShowsAndSavesItsStars()
    {
        Play(1);
        // The level may end with any number of buildings standing, so the stars shown and saved
        // are compared with that count; up to 80 seconds are allowed.
        WaitUntil(() => Find("CompletePanel") != null, 80);
        Run("wait 0.1");
        int standing = new[] { "LauncherBuilding", "BarrageBuilding", "RadarBuilding" }.Count(n => Find(n) != null);
        Assert.NotNull(Find("CompletePanel"));
        Assert.Equal(standing, new[] { "Star1", "Star2", "Star3" }.Count(n => Find(n) != null));
        Assert.Equal(standing, PlayerPrefs.GetInt("LevelStars1"));
        Assert.Equal(standing, PlayerPrefs.GetInt("CountStars"));
        // A first completed level leaves the grade at 1.
        Assert.Equal(1, PlayerPrefs.GetInt("Grade"));
    }

    [Fact]
    public void ScoresKeepTheBestStarsAndCountOnlyTheGain()
    {
        Play(6);
        PlayerPrefs.SetInt("Grade", 8);
        // Level 6 with 2 stars, then 1, keeps 2 and adds only 2 to CountStars while the grade
        // stays 8; level 9 with 3 stars adds 3 (5 in all) and raises the grade to 9.
        ScoreManager.Instance.GetLevelStars(6, 2);
        ScoreManager.Instance.GetLevelStars(6, 1);
        Assert.Equal((2, 2, 8), (PlayerPrefs.GetInt("LevelStars6"), PlayerPrefs.GetInt("CountStars"), PlayerPrefs.GetInt("Grade")));
        ScoreManager.Instance.GetLevelStars(9, 3);
        Assert.Equal((3, 5, 9), (PlayerPrefs.GetInt("LevelStars9"), PlayerPrefs.GetInt("CountStars"), PlayerPrefs.GetInt("Grade")));
    }

    [Fact]
    public void PausePanelButtonsContinueRestartAndGoHomeAndNextPlaysTheFollowingLevel()
    {
        Play(1);
        Run("click PauseButton");
        // While paused, the time slider stays put; after Continue it moves on.
        float time = Get<Slider>("TimeSlider").value;
        Run("wait 1");
        Assert.Equal(time, Get<Slider>("TimeSlider").value);
        Run("click Continue", "wait 1");
        Assert.Null(Find("PausePanel"));
        Assert.True(Get<Slider>("TimeSlider").value > time);
        // Restart starts the level's time over, so one second later the slider reads about 1.
        Run("click PauseButton", "click Restart", "wait 1");
        Assert.InRange(Get<Slider>("TimeSlider").value, 0.9f, 1.1f);
        Run("click PauseButton", "click Home");
        Assert.NotNull(Find("StartButton"));
        Play(1);
        // Completing the level by a direct call opens the panel whose Next button loads level 2.
        GameManager.Instance.GameComplete();
        Run("wait 0.1", "click Next", "wait 0.1");
        Assert.Equal("Lv 2", Get<Text>("LevelText").text);
    }

    [Fact]
    public void BombersDropBombsThatFallToTheGround()
    {
        Play(1);
        // Bombers show by 3.5 seconds and a bomb by 6.5; five seconds later that bomb must lie at
        // height 0, to two decimal places.
        Run("wait 3.5");
        Assert.NotEqual(0, Count("Bomber(Clone)"));
        Run("wait 3");
        var bomb = Named("Bomb(Clone)").First();
        Run("wait 5");
        Assert.Equal(0, bomb.transform.position.y, 2);
    }

    [Fact]
    public void TheSceneryMovesAndTheSkyGoesOnWhereItStopped()
    {
        Play(1);
        // Eight readings of sky, lights, rotor, dish, helicopter and drone; after a shot and 2.3
        // seconds, every one must differ from its earlier value.
        object[] State() => new object[] { Find("SkyMesh").GetComponent<MeshRenderer>().material.offset.x, Find("SkyMesh").transform.rotation.eulerAngles,
            Get<Light>("SunLight").color.r, Get<Light>("SkyLight").intensity, Find("HeliRotorTail").transform.rotation.eulerAngles,
            Find("RadarDish").transform.rotation.eulerAngles, Find("Heli").transform.position, Find("Drone").transform.position };
        var before = State();
        Run("click ShootButton 135 300", "wait 2.3");
        Assert.DoesNotContain(before.Zip(State()), p => p.First.Equals(p.Second));
        // The launcher's blast light must then have an intensity from 0 to 199.
        Assert.InRange(Find("Laucher").GetComponentInChildren<blast_light>().GetComponent<Light>().intensity, 0, 199);
        float sky = Find("SkyMesh").GetComponent<MeshRenderer>().material.offset.x;
        // Going home saves the sky offset as Time within 0.001 of the last reading, and the menu's
        // sky goes on moving from there.
        Run("click PauseButton", "click Home", "wait 0.1");
        Assert.InRange(PlayerPrefs.GetFloat("Time"), sky, sky + 0.001f);
        Assert.True(Find("SkyMesh").GetComponent<MeshRenderer>().material.offset.x > sky);
    }
}
