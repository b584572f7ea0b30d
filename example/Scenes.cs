// The game's two scenes and its prefabs, built in code as the engine would load them; missing art is left blank.
using System;
using System.Linq;
using I2.Loc;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public static class Scenes
{
    static Vector3 At(float x, float y) => new Vector3(x, y, 0);

    static GameObject Make(string name, Vector3 local, GameObject parent = null, string tag = "Untagged", bool active = true)
    {
        var g = new GameObject(name) { tag = tag };
        if (parent != null) g.transform.SetParent(parent.transform);
        g.transform.localPosition = local;
        g.SetActive(active);
        return g;
    }

    static Button Clicks(GameObject g, UnityAction click)
    {
        var button = g.AddComponent<Button>();
        button.onClick.AddListener(click);
        return button;
    }

    static void Box(GameObject g, float width, float height) => g.AddComponent<Collider>().size = new Vector3(width, height, 10);

    static Camera MainCamera()
    {
        var camera = Make("Main Camera", new Vector3(0, 225, -10), tag: "MainCamera").AddComponent<Camera>();
        camera.orthographicSize = 225;
        return camera;
    }

    static void Sky()
    {
        var sky = Make("Sky", At(0, 225));
        var control = sky.AddComponent<SkyControl>();
        control.SkyDemo = Make("SkyMesh", At(0, 0), sky);
        control.SkyDemo.AddComponent<MeshRenderer>();
        control.light1 = Make("SunLight", At(0, 200), sky);
        control.Ponitlight1 = Make("PointLight1", At(-100, -200), sky);
        control.Ponitlight2 = Make("PointLight2", At(100, -200), sky);
        foreach (var light in new[] { control.light1, control.Ponitlight1, control.Ponitlight2 }) light.AddComponent<Light>();
    }

    public static void Start()
    {
        Console.WriteLine("Scene: Start");
        MainCamera();
        Sky();
        var levelUI = Make("LevelUI", At(0, 225), active: false);
        var startButton = Make("StartButton", At(0, 150));
        var start = startButton.AddComponent<StartUIButton>();
        start.LevelUI = levelUI;
        Clicks(startButton, start.ClickStart);
        for (int i = 1; i <= 60; i++)
        {
            var level = Make("Level" + i, At((i - 1) % 6 * 40 - 100, 180 - (i - 1) / 6 * 36), levelUI);
            level.AddComponent<Button>();
            level.AddComponent<LevelButton>();
            Make("Text", At(0, 0), level).AddComponent<Text>().text = i.ToString();
            Make("Image", At(0, 0), level);
            var stars = Make("Stars", At(0, -12), level);
            stars.AddComponent<ShowLevelStars>();
            for (int s = 1; s <= 3; s++) Make("Star" + s, At(s * 8 - 16, 0), stars, active: false);
        }
        var slider = Make("StarsSlider", At(0, 420));
        slider.AddComponent<Slider>().maxValue = 180;
        slider.AddComponent<StarsSlider>();
        var tech = Make("TechDataText", At(60, 420));
        tech.AddComponent<Text>();
        tech.AddComponent<TechDataText>();
        var grade = Make("GradeText", At(-60, 420));
        grade.AddComponent<Text>();
        grade.AddComponent<GradeText>();
        Make("IconPreview", At(0, 60)).AddComponent<IconPreview>().icons = new[] { new Sprite(), new Sprite(), new Sprite() };
        var dropdown = Make("LanguageDropdown", At(0, 20));
        dropdown.AddComponent<Dropdown>();
        dropdown.AddComponent<SetLanguageDropdown>();
        var languages = LocalizationManager.GetAllLanguages();
        for (int i = 0; i < languages.Count; i++)
        {
            var button = Make(languages[i], At(i * 60 - 30, 100));
            var set = button.AddComponent<SetLanguage>();
            set._Language = languages[i];
            Clicks(button, set.ApplyLanguage);
        }
    }

    static GameObject DefenseMissile(string name, Vector3 local, GameObject parent, bool active = true)
    {
        var missile = Make(name, local, parent, active: active);
        Make("Pre_Missile", At(0, 0), missile);
        var smoke = Make("Pre_FX_Smoke1", At(0, 0), missile);
        smoke.AddComponent<ParticleSystem>();
        smoke.AddComponent<AudioSource>();
        var blast = Make("Pre_DefenseMissile_Blast", At(0, 0), missile, active: false);
        blast.AddComponent<ParticleSystem>();
        blast.AddComponent<Light>();
        blast.AddComponent<blast_light>();
        Box(Make("Explosion_range", At(0, 0), missile, "Explosion_range", false), 20, 20);
        missile.AddComponent<DefenseMissile>();
        return missile;
    }

    static GameObject Launcher(GameObject parent)
    {
        var launcher = Make("missile_launcher", At(0, 0), parent);
        var turret = Make("turret", At(0, 1), Make("GameObject", At(0, 0), launcher));
        for (int i = 1; i <= 4; i++) DefenseMissile("Pre_DefenseMissile_0" + i, At(i * 0.4f - 1, 0), turret);
        return launcher;
    }

    static GameObject EnemyMissile<T>(string name, GameObject parent) where T : enemyMissileClass, new()
    {
        var enemy = Make(name, At(0, 0), parent, "Enemy1");
        enemy.AddComponent<CapsuleCollider>().size = new Vector3(6, 12, 10);
        Make("enemy_01", At(0, 0), enemy);
        Make("Pre_FX_Smoke1", At(0, 0), enemy).AddComponent<ParticleSystem>();
        Make("Pre_EnemyMissile_Blast", At(0, 0), enemy, active: false);
        enemy.AddComponent<EnemyMissile>();
        enemy.AddComponent<T>().enemySpeed = 40;
        return enemy;
    }

    static GameObject Building(string name, float x, GameObject hpBars)
    {
        var building = Make(name, At(x, 25), tag: "Building");
        Box(building, 30, 50);
        Make("CenterCube", At(0, 0), building).AddComponent<MeshRenderer>();
        var bar = Make(name + "HP", At(0, 0), hpBars);
        bar.AddComponent<RectTransform>();
        bar.AddComponent<Slider>().maxValue = 10;
        var manager = building.AddComponent<BuildingManager>();
        manager.HP = 10;
        manager.HP_Slider = bar;
        manager.DestroyedBuilding = Make(name + "Wreck", At(x, 10), active: false);
        return building;
    }

    static GameObject Panel(string name, params string[] buttons)
    {
        var panel = Make(name, At(0, 225), active: false);
        for (int i = 0; i < buttons.Length; i++)
        {
            var button = Make(buttons[i], At(0, 40 - i * 40), panel);
            var ui = button.AddComponent<UIButton>();
            Clicks(button, buttons[i] switch { "Continue" => ui.Click_Continue, "Restart" => ui.Click_ReStart, "Home" => ui.Click_Home, _ => ui.Click_Next });
        }
        return panel;
    }

    public static void MainGame()
    {
        Console.WriteLine("Scene: MainGame");
        var camera = MainCamera();

        var prefabs = Make("Prefabs", At(0, 0), active: false);
        var launcherPrefab = Launcher(prefabs);
        var tap = Make("TapPoint", At(0, 0), prefabs);
        tap.AddComponent<SpriteRenderer>();
        tap.AddComponent<TapPoint>();
        var straight = EnemyMissile<enemyTemp01>("EnemyMissile", prefabs);
        var curved = EnemyMissile<enemyCurve01>("EnemyCurveMissile", prefabs);
        var bomb = Make("Bomb", At(0, 0), prefabs, "Enemy1");
        Box(bomb, 6, 10);
        Make("BombLight", At(0, 0), bomb).AddComponent<Light>();
        var bomber = Make("Bomber", At(0, 0), prefabs);
        bomber.AddComponent<SuperAttackBomber>().bomb = bomb;
        var barrageBlast = Make("BarrageBlast", At(0, 0), prefabs, "Explosion_range");
        barrageBlast.AddComponent<BarrageManager>();
        Box(barrageBlast, 30, 30);

        Make("GameState", At(0, 0)).AddComponent<GameState>();
        var player = Make("PlayerData", At(0, 0)).AddComponent<PlayerData>();
        (player.Speed, player.ReloadTime, player.Missile, player.Radius) = (5, 2, 4, 2);
        (player.BarrageCD, player.BarrageCount, player.Auto_Missile, player.Auto_CD) = (5, 1, 3, 5);
        Make("GameLevels", At(0, 0)).AddComponent<GameLevels>();
        Make("ScoreManager", At(0, 0)).AddComponent<ScoreManager>();
        var complete = Panel("CompletePanel", "Restart", "Home", "Next");
        var stars = Make("Stars", At(0, 80), complete);
        stars.AddComponent<ShowStars>();
        for (int s = 1; s <= 3; s++) Make("Star" + s, At(s * 20 - 40, 0), stars, active: false);
        var manager = Make("GameManager", At(0, 0)).AddComponent<GameManager>();
        (manager.UIGamePause, manager.UIGameOver, manager.UIGameComplete) = (Panel("PausePanel", "Continue", "Restart", "Home"), Panel("GameOverPanel", "Restart", "Home"), complete);

        Sky();
        Make("SkyLight", At(0, 400)).AddComponent<Light>().gameObject.AddComponent<sky_light>();
        var vehicles = Make("DynamicVehicleManager", At(0, 0)).AddComponent<DynamicVehicleManager>();
        vehicles.Heli = Make("Heli", At(-250, 380));
        Make("HeliRotorTail", At(-6, 0), vehicles.Heli).AddComponent<HeliRotorTail>().speed = 720;
        vehicles.Jet = Make("Jet", At(60, 430));
        vehicles.Drone = Make("Drone", At(-300, 330));
        foreach (var v in new[] { vehicles.Heli, vehicles.Drone }) v.transform.rotation = Quaternion.Euler(0, 90, 0);
        Make("RadarDish", At(90, 58)).AddComponent<RadarRoll>().speed = 90;

        var hpBars = Make("BuildingHP", At(0, 0));
        var buildings = new[] { Building("LauncherBuilding", -90, hpBars), Building("BarrageBuilding", 0, hpBars), Building("RadarBuilding", 90, hpBars) };
        var health = Make("buildHealthPoint", At(0, 0)).AddComponent<buildHealthPoint>();
        health.UIItems = buildings.Select(b => (RectTransform)b.GetComponent<BuildingManager>().HP_Slider.transform).ToList();
        health.TargetItems = buildings.Select(b => b.transform).ToList();
        health.m_Camera = camera;
        Box(Make("Ground", At(0, 1), tag: "Building"), 270, 2);

        var launcher = Make("Laucher", At(-90, 52)).AddComponent<LauncherManager>();
        (launcher.pre_missile_launcher, launcher.tappoint) = (launcherPrefab, tap);
        Launcher(launcher.gameObject).transform.localScale = new Vector3(5.2f, 5.2f, 5.2f);
        var radar = Make("RadarController", At(90, 60)).AddComponent<RadarController>();
        radar.radarMissile = DefenseMissile("RadarMissile", At(0, 0), radar.gameObject, false);
        radar.radarMissile.transform.localScale = new Vector3(5.2f, 5.2f, 5.2f);
        var barrage = Make("BarrageControl", At(0, 52)).AddComponent<BarrageControl>();
        barrage.pre_barrage = barrageBlast;
        barrage.gun = Make("Gun", At(0, 4), barrage.gameObject);
        barrage.gun.AddComponent<ParticleSystem>();
        barrage.gun.AddComponent<AudioSource>();

        var enemies = Make("EnemyContorller", At(0, 0)).AddComponent<EnemyController>();
        (enemies.enemyList, enemies.superEnemyList, enemies.currentCamera) = (new[] { straight, curved }, new[] { bomber }, camera);
        enemies.wave = Enumerable.Range(1, 3).Select(i => Make("Wave" + i, At(0, 300), active: false)).ToArray();
        enemies.firstPlayUI = Make("FirstPlayUI", At(0, 225), active: false);
        Make("step2", At(0, 40), enemies.firstPlayUI, active: false);
        Make("step3", At(0, 0), enemies.firstPlayUI, active: false);
        var clickHere = Make("ClickHereBtn", At(0, -40), enemies.firstPlayUI);
        Clicks(clickHere, clickHere.AddComponent<ClickHereBtn>().ClickHere);

        var shootButton = Make("ShootButton", At(0, 225));
        var shoot = shootButton.AddComponent<ShootButton>();
        shoot.LaucherBuilding = buildings[0];
        Clicks(shootButton, shoot.ClickToShoot);
        var barrageButton = Make("BarrageButton", At(110, 20));
        var barrageClick = barrageButton.AddComponent<BarrageButton>();
        (barrageClick.Icon, barrageClick.BarrageBuilding) = (Make("Icon", At(0, 0), barrageButton), buildings[1]);
        Clicks(barrageButton, barrageClick.ClickButton);
        var radarButton = Make("RadarButton", At(-110, 20));
        var radarClick = radarButton.AddComponent<RadarButton>();
        (radarClick.Icon, radarClick.AutoDefenceBuilding) = (Make("Icon", At(0, 0), radarButton), buildings[2]);
        Clicks(radarButton, radarClick.ClickButton);
        var pauseButton = Make("PauseButton", At(120, 435));
        Clicks(pauseButton, pauseButton.AddComponent<UIButton>().Click_Pause);

        var timeAndWave = Make("TimeAndWave", At(0, 440));
        var timeSlider = Make("TimeSlider", At(0, 0), timeAndWave);
        timeSlider.AddComponent<Slider>();
        Make("LevelText", At(-100, 0), timeSlider).AddComponent<Text>();
        var marks = timeAndWave.AddComponent<TimeAndWave>();
        for (int i = 0; i < 3; i++)
        {
            marks.img[i] = Make("WaveMark" + (i + 1), At(0, 0), timeAndWave);
            marks.img[i].AddComponent<RectTransform>();
        }
    }
}
