/*
 * Creates each scene's objects in code. BuildList gives the scenes in build-index order, each with
 * the method that builds it, and Host hands it to Engine.Boot before loading index 0. Each builder
 * makes GameObjects through Make and its helpers, adds the game's components and fills their
 * public fields with the objects they use. Scripts look objects up by name with GameObject.Find,
 * so the names here are the ones they expect. Objects created inactive, such as panels, levels and
 * their actors, stay out of Find and out of Host's show until a script activates them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The game's four scenes, built in code since the scene files are not written: every object has
/// the name that the scripts look up and the values the Inspector would hold. Art, panels and
/// sounds are blank placeholder objects.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Array position is the build index: MainMenuLive is 0 and is the scene Host loads first.
    /// </summary>
    public static readonly (string, Action)[] BuildList =
    {
        ("MainMenuLive", MainMenuLive), ("LevelSelection", LevelSelection), ("GunStore", GunStore), ("LightMappedScene", LightMappedScene),
    };

    /// <summary>
    /// One price per store gun, with index 0 free; each price is written into that gun's price
    /// text.
    /// </summary>
    static readonly int[] GunPrices = { 0, 500, 1500, 2500, 4000, 6000, 8000, 10000, 15000 };
    /// <summary>
    /// One zombie count for each of the twelve levels: level i gets KillTargets[i] zombies, so
    /// level 5 gets 10.
    /// </summary>
    static readonly int[] KillTargets = { 4, 4, 5, 6, 6, 10, 6, 8, 7, 12, 7, 10 };

    static void MainMenuLive()
    {
        Make("Admob").AddComponent<GoogleMobileAdsDemoScript>();
        // The panel starts inactive, so the toggles made as its children are inactive in the
        // hierarchy, and GameObject.Find cannot reach them until the panel is shown.
        var settings = Make("SettingPanel", active: false);
        var help = Make("HelpPanel", active: false);
        var sound = Make("SoundController").AddComponent<SoundController>();
        sound.music = Make("MusicToggle", settings).AddComponent<Toggle>();
        sound.sound = Make("SoundToggle", settings).AddComponent<Toggle>();
        sound.Musix = MakeSound("Music", null, "menu_music");

        var menu = Make("MainMenuUIManager").AddComponent<MainMenuUIManagerScript>();
        menu.gameObject.AddComponent<AudioSource>();
        menu.SettingPannel = settings;
        menu.HelpPannel = help;
        // Only the first help page starts visible; the other two are hidden.
        menu.HelpImageSwipe = new[] { Make("HelpPage1", help), Make("HelpPage2", help, false), Make("HelpPage3", help, false) };
        menu.HNextButton = MakeButton("HNext", help).gameObject;
        menu.HPrevButton = MakeButton("HPrev", help).gameObject;
        menu.LoadingImage = Make("LoadingImage", active: false);
        menu.ExitMenu = Make("ExitMenu", active: false);
        menu.BtnExitYes = MakeButton("EYes", menu.ExitMenu);
        menu.BtnExitNo = MakeButton("ENo", menu.ExitMenu);
        menu.totalCashText = MakeText("TotalCash");
        menu.BtnClickSound = MakeSound("ClickSound", null, "click");

        string[] gaits = { "walk", "shamble", "crawl" };
        for (int i = 0; i < gaits.Length; i++)
        {
            // The three menu zombies stand at x = -3, 0 and 3, ten units ahead, each with exactly
            // one gait flag: walk, shamble and crawl in turn.
            var zombie = Make("MenuZombie" + (i + 1), x: 3 * i - 3, z: 10).AddComponent<ZombieAIMainMenu>();
            zombie.gameObject.AddComponent<Animation>();
            zombie.isWalk = i == 0;
            zombie.isShamble = i == 1;
            zombie.isCrawl = i == 2;
        }
    }

    static void LevelSelection()
    {
        Make("Admob").AddComponent<GoogleMobileAdsDemoScript>();
        var levels = Make("LevelManager").AddComponent<LevelManagerScript>();
        levels.gameObject.AddComponent<AudioSource>();
        levels.totalCashText = MakeText("TotalCash");
        // Twelve level buttons, Level0 to Level11, with the array index equal to the level number,
        // matching the twelve levels of the game scene.
        levels.LevelLockSOne = Enumerable.Range(0, 12).Select(i => MakeButton("Level" + i)).ToArray();
        levels.PrevButton = MakeButton("PrevButton").gameObject;
        levels.StorySceneOne = Make("StorySceneOne", active: false);
        levels.storySceneOneText = MakeText("StoryText", levels.StorySceneOne);
        levels.StorySceneTwo = Make("StorySceneTwo", active: false);
        levels.StorySceneThree = Make("StorySceneThree", active: false);
        levels.StorySceneFour = Make("StorySceneFour", active: false);
        levels.btnLetsPlayS1 = MakeButton("LetsPlay");
        // Unlike the menu's, this loading image starts active and holds a slider that runs from 0
        // up to 3.2.
        levels.LoadingImage = Make("LoadingImage");
        levels.LoadingSlider = MakeSlider("LoadingBar", levels.LoadingImage, 3.2f, 0);
        levels.Typingsound = MakeSound("TypingSound", null, "typing");
        levels.BtnClickSound = MakeSound("ClickSound", null, "click");
        levels.LevelSelectSound = MakeSound("LevelSelectSound", null, "level_select");

        var reset = Make("LevelReset").AddComponent<LevelReset>();
        reset.CongratulationsImg = Make("Congratulations");
        MakeButton("PlayAgain", reset.CongratulationsImg);
    }

    static void GunStore()
    {
        var store = Make("GunStoreManager").AddComponent<GunStore_manage>();
        store.gameObject.AddComponent<AudioSource>();
        store.totalCashText = MakeText("TotalCash");
        // Every per-gun array has nine entries, one per store index, matching GunPrices and the
        // nine guns of the game scene.
        store.gunSwipe = new GameObject[9];
        store.arr_GunPrice = new Text[9];
        store.arr_gunPriceImages = new GameObject[9];
        for (int i = 0; i < 9; i++)
        {
            store.gunSwipe[i] = Make("Gun" + i);
            store.arr_gunPriceImages[i] = Make("PriceTag" + i, store.gunSwipe[i]);
            store.arr_GunPrice[i] = MakeText("Price" + i, store.gunSwipe[i], GunPrices[i].ToString());
        }
        // Each stat rises linearly over the nine guns: power runs 60, 70, …, 140, magazine 20 to
        // 44, fire rate 30 to 94 and stability 40 to 96, each within its slider's maximum of 150,
        // 50, 100 and 100.
        store.arr_power = Stats(60, 10);
        store.arr_magzine_size = Stats(20, 3);
        store.arr_fire_rate = Stats(30, 8);
        store.arr_stability = Stats(40, 7);
        store.Sl_Power = MakeSlider("Power", null, 150, 0);
        store.Sl_MagzineSize = MakeSlider("MagazineSize", null, 50, 0);
        store.Sl_FireRate = MakeSlider("FireRate", null, 100, 0);
        store.Sl_Stability = MakeSlider("Stability", null, 100, 0);
        store.GunLockImage = Make("GunLock");
        store.buy_button = MakeButton("Buy").gameObject;
        // Only Buy starts visible; Equipe and Equiped start hidden.
        store.equipe_button = MakeButton("Equipe", active: false).gameObject;
        store.equiped_button = MakeButton("Equiped", active: false).gameObject;
        // The not-enough-cash and confirm dialogs start hidden, with their OK, Yes and No buttons
        // inside them.
        store.NECMessage = Make("NotEnoughCash", active: false);
        MakeButton("OK", store.NECMessage);
        store.ConfirmBuy = Make("ConfirmBuy", active: false);
        store.confirmationText = MakeText("ConfirmText", store.ConfirmBuy);
        MakeButton("Yes", store.ConfirmBuy);
        MakeButton("No", store.ConfirmBuy);
        store.next_button = MakeButton("Next").gameObject;
        store.prev_button = MakeButton("Previous").gameObject;
        store.BtnClickSound = MakeSound("ClickSound", null, "click");
        store.GunSwipeSound = MakeSound("SwipeSound", null, "swipe");
    }

    static void LightMappedScene()
    {
        Make("Admob").AddComponent<GoogleMobileAdsDemoScript>();
        var soundController = Make("SoundController").AddComponent<SoundController>();
        soundController.Musix = MakeSound("Music", null, "mission_music");
        var timerSound = MakeSound("TimerSound", null, "tick");
        var click = MakeSound("ClickSound", null, "click");

        // The player: the camera at eye height holds the nine guns, gun 0 shown.
        var player = Make("Player");
        // The head is a child 1.6 units up, so it turns with the player's yaw and carries the
        // camera, which is where each shot starts.
        var head = Make("Camera", player, y: 1.6f);
        var camera = head.AddComponent<Camera>();
        var input = player.AddComponent<FPSInputController>();
        // Reads an FPSController that this method never adds, so one must be on the player once
        // FPSInputController is added.
        player.GetComponent<FPSController>().Head = head.transform;
        var handle = player.AddComponent<GunHanddle>();
        handle.NormalCamera = camera;
        player.AddComponent<DamageManagerS>();
        // Gun i starts with 5 rounds loaded, 15 + 3i in reserve and 60 + 10i damage, firing once
        // per 0.4 s. Against a zombie's 100 HP, Gun0's 60 kills with one head shot (doubled to
        // 120) or with two body shots, and any gun kills a 50 HP civilian at once.
        handle.Guns = Enumerable.Range(0, 9).Select(i =>
        {
            var gun = Make("Gun" + i, head, i == 0).AddComponent<Gun>();
            gun.gameObject.tag = "Gun";
            gun.Clip = 5;
            gun.ClipSize = 15 + 3 * i;
            gun.Damage = 60 + 10 * i;
            gun.FireRate = 0.4f;
            gun.NormalCamera = camera;
            return gun;
        }).ToArray();

        var hud = Make("GamePlayCanvas");
        var ui = Make("GamePlayUIManager").AddComponent<GamePlay_UIScript>();
        ui.gameObject.AddComponent<AudioSource>();
        ui.GamePlayCanvas = hud;
        ui.PausePannel = Make("PausePanel", active: false);
        ui.btnHealth = MakeButton("HealthButton", hud);
        ui.PlayerHP_Slider = MakeSlider("PlayerHP", hud, 100, 100);
        ui.BulletsText = MakeText("Bullets", hud);
        ui.BtnClickSound = click;
        input.sliderZoom = MakeSlider("ZoomSlider", hud, 7, 0);

        var gm = Make("GameManager").AddComponent<GameManagerScript>();
        gm.gameObject.AddComponent<AudioSource>();
        gm.Player = player;
        gm.GamePlayCanvas = hud;
        gm.DieCam = Make("DieCam", active: false);
        gm.PlayerDiePosition = Make("PlayerDiePosition");
        gm.GunView = Make("GunView");
        gm.AsActionCam = Make("ActionCam");
        gm.EnemyInitiatePoint = Make("EnemyInitiatePoint");
        gm.Timer = MakeText("Timer", hud);
        gm.EC_Text = MakeText("EnemyCountText", hud);
        gm.EnemyCount = MakeSlider("EnemyCount", hud, 1, 0);
        gm.HeadShotPopupImage = Make("HeadShotPopup", active: false);
        gm.BodyShotPopupImage = Make("BodyShotPopup", active: false);

        var objective = gm.ObjectivePanel = Make("ObjectivePanel");
        // One objective image per level, all hidden.
        gm.ObjectiveImage = Enumerable.Range(0, 12).Select(i => Make("ObjectiveImage" + i, objective, false)).ToArray();
        gm.TagLineText = MakeText("TagLine", objective);
        gm.LevelDetail = MakeText("Objective", objective);
        gm.LevelCashText = MakeText("LevelCash", objective);
        gm.MinHeadShotText = MakeText("MinHeadShot", objective);
        gm.UpgradeGunText = MakeText("UpgradeText", objective);
        // Disabled text is left out of Host's show output.
        gm.UpgradeGunText.enabled = false;
        gm.btnStart = MakeButton("StartButton", objective);
        gm.btnStartGame = gm.btnStart.gameObject;
        gm.btnUpgradeGun = MakeButton("UpgradeButton", objective, false).gameObject;

        gm.LevelDetailPauseTxt = MakeText("PauseObjective", ui.PausePannel);
        gm.MinHeadShotPauseTxt = MakeText("PauseMinHeadShot", ui.PausePannel);
        // The failed, completed and summary panels start hidden, with their buttons and texts
        // inside them.
        gm.GameOverPannel = Make("LevelFailedPanel", active: false);
        gm.ReasonText = MakeText("Reason", gm.GameOverPannel);
        gm.btnGoBackSecnd = MakeButton("FailedGoBack", gm.GameOverPannel);
        gm.btnRetrySecnd = MakeButton("FailedRetry", gm.GameOverPannel);
        gm.LevelCompletePannel = Make("LevelCompletedPanel", active: false);
        gm.btnGoBack = MakeButton("CompletedGoBack", gm.LevelCompletePannel);
        gm.btnNextLevel = MakeButton("CompletedNextLevel", gm.LevelCompletePannel);
        gm.btnRetry = MakeButton("CompletedRetry", gm.LevelCompletePannel);
        var summary = gm.SummaryPanel = Make("SummaryPanel", active: false);
        gm.HSK_Text = MakeText("HeadShots", summary);
        gm.HSA_Text = MakeText("HeadShotCash", summary);
        gm.BSK_Text = MakeText("BodyShots", summary);
        gm.BSA_Text = MakeText("BodyShotCash", summary);
        gm.TK_Text = MakeText("TotalKilled", summary);
        gm.TBHSA_Text = MakeText("ShotCash", summary);
        gm.LC_Text = MakeText("LevelCashEarned", summary);
        gm.CE_Text = MakeText("CashEarned", summary);

        gm.Typingsound = MakeSound("TypingSound", null, "typing");
        gm.ScoringSound = MakeSound("ScoringSound", null, "score");
        gm.EnemyShoutSound = MakeSound("EnemyShout", null, "zombie_shout");
        gm.BtnClickSound = click;
        gm.TimerSound = timerSound;
        gm.CivilShout = new[] { new AudioClip("civilian_help"), new AudioClip("civilian_scream") };

        // Level i: the player stands at x = 100 i facing +z; its zombies walk at the player from
        // 25 units ahead on the line of fire, and its civilian stands off that line.
        var zombies = new List<GameObject>();
        var civilians = new List<GameObject>();
        gm.PlayerPosition = new GameObject[12];
        gm.Level = new GameObject[12];
        for (int i = 0; i < 12; i++)
        {
            float x = 100 * i;
            gm.PlayerPosition[i] = Make("PlayerPosition" + i, x: x);
            var level = gm.Level[i] = Make("Level" + i, active: false);
            // Zombie k of level i is named Zombie<i>_<k> and placed on the level's x at z = 25 +
            // 8k, so level 0's four zombies stand at 25, 33, 41 and 49; each is inactive itself
            // and is a child of the inactive level object.
            for (int k = 0; k < KillTargets[i]; k++) zombies.Add(Zombie("Zombie" + i + "_" + k, level, player, k, x, 25 + 8 * k));
            // The civilian stands 8 units to the side and 15 ahead.
            civilians.Add(Civilian("Civilian" + i, level, x + 8, 15));
        }
        // Both arrays are flat and in level order: level i's zombies start after the sum of the
        // earlier KillTargets, so level 2's start at index 8.
        gm.Zombies = zombies.ToArray();
        gm.Civilians = civilians.ToArray();

        // The actors that run on every level, away from the line of fire.
        var vehicle = Make("Vehicle", x: -100, z: 35);
        vehicle.AddComponent<Collider>().radius = 3;
        var health = vehicle.AddComponent<VehicalHealth>();
        health.HealthCube = Make("VehicleHealth", hud).AddComponent<Image>();
        health.HealthCube.color = Color.green;

        // The walking soldier patrols two points; the idle one passes no arrays and keeps the
        // AIScript's own; the running one gets the first shooting point as its only walking point,
        // plus both shooting points.
        Soldier("WalkingSoldier", -110, -20, new[] { Make("WalkPoint1", x: -110, z: -10), Make("WalkPoint2", x: -120, z: -10) }, null).isWalk = true;
        Soldier("IdleSoldier", -105, 0, null, null).isIdle = true;
        var shootingPoints = new[] { Make("ShootingPoint1", x: -100, z: 34), Make("ShootingPoint2", x: -100, z: 22) };
        Soldier("RunningSoldier", -100, 20, shootingPoints.Take(1).ToArray(), shootingPoints).isRun = true;

        var pointWalker = Make("PointWalker", x: -150, z: -5);
        pointWalker.AddComponent<Animation>();
        var steps = pointWalker.AddComponent<AudioSource>();
        steps.clip = new AudioClip("footsteps");
        // This source is started at once, unlike those made by MakeSound.
        steps.Play();
        // Four empty target slots, and four objects both named and tagged "point" at z = 0, 5, 10
        // and 15.
        pointWalker.AddComponent<EnemyAI>().target = new GameObject[4];
        for (int k = 0; k < 4; k++) Make("point", x: -150, z: 5 * k).tag = "point";

        var waypointWalker = Make("WaypointWalker", x: -200).AddComponent<MovetoWayPoint>();
        waypointWalker.Stop = 0.5f;
        // The three waypoints form an L: ten units ahead, then ten across, then back to z = 0.
        waypointWalker.wayPoints = new[] { Make("Waypoint1", x: -200, z: 10), Make("Waypoint2", x: -190, z: 10), Make("Waypoint3", x: -190) };

        var hurdle = Make("MovingHurdle", x: -250, z: 400);
        hurdle.AddComponent<MovingHurdleScript>();
        hurdle.AddComponent<Collider>().radius = 1;
        // Tagged "Cars" and placed 83 units beyond the moving hurdle on the same x.
        var cars = Make("Cars", x: -250, z: 483);
        cars.tag = "Cars";
        cars.AddComponent<Collider>().radius = 1;

        Make("Car", x: -300).AddComponent<CarMoveScript>().ArrMovePoints = new[] { Make("CarPoint", x: -300, z: 20) };
    }

    static GameObject Zombie(string name, GameObject level, GameObject player, int k, float x, float z)
    {
        var zombie = Make(name, level, false, x, 0, z);
        var ai = zombie.AddComponent<ZombieAI>();
        ai.player = player;
        ai.moveSpeed = 1;
        ai.rotationSpeed = 1;
        ai.attackRange = 2;
        // The gait cycles every three zombies (k = 0 walk, 1 shamble, 2 crawl, 3 walk again), and
        // the attack side alternates every two.
        ai.isWalk = k % 3 == 0;
        ai.isShamble = k % 3 == 1;
        ai.isCrawl = k % 3 == 2;
        ai.leftAttack = k % 2 == 0;
        ai.rightAttack = k % 2 == 1;
        ai.attackSound = new AudioClip("zombie_attack");
        zombie.AddComponent<Animation>();
        zombie.AddComponent<AudioSource>();
        zombie.AddComponent<DamageManager>();
        // Head and body are child colliders whose hit scripts point at the zombie root, so both
        // reach the same DamageManager; Suffix 1 with double damage marks the head, and Suffix 2
        // marks the body.
        var head = HitPart<Hit_Body>(Make("Head", zombie, y: 1.65f), zombie);
        head.Suffix = 1;
        head.DamageMult = 2;
        // Radius 0.25 around a point 1.65 up, just above the top of the 1.4-high body capsule.
        head.gameObject.AddComponent<Collider>().radius = 0.25f;
        var body = HitPart<Hit_Body>(Make("Body", zombie), zombie);
        body.Suffix = 2;
        Capsule(body.gameObject.AddComponent<CapsuleCollider>(), 1.4f);
        return zombie;
    }

    static GameObject Civilian(string name, GameObject level, float x, float z)
    {
        var civilian = Make(name, level, false, x, 0, z);
        civilian.AddComponent<DamageManagerCivilian>();
        HitPart<Hit_BodyCivilian>(civilian, civilian);
        // Reads a CapsuleCollider that this method does not add, so the civilian must already
        // carry one here; it is sized 1.8 high.
        Capsule(civilian.GetComponent<CapsuleCollider>(), 1.8f);
        civilian.AddComponent<Animation>().Play("idle");
        return civilian;
    }

    static T HitPart<T>(GameObject part, GameObject root) where T : AS_BulletHiter, new()
    {
        var hiter = part.AddComponent<T>();
        hiter.RootObject = root;
        hiter.Sounds = new[] { new AudioClip("bullet_hit") };
        // The part gets its own AudioSource because AddAudio plays the hit sound through the
        // AudioSource on the hit object.
        part.AddComponent<AudioSource>();
        return hiter;
    }

    static void Capsule(CapsuleCollider shape, float height)
    {
        // Centring at half the height puts the capsule's base at the object's origin: a height of
        // 1.4 gives a centre at y 0.7.
        shape.center = new Vector3(0, height / 2, 0);
        shape.height = height;
        shape.radius = 0.35f;
    }

    static AIScript Soldier(string name, float x, float z, GameObject[] walkingPoints, GameObject[] shootingPoints)
    {
        var soldier = Make(name, x: x, z: z);
        soldier.AddComponent<NavMeshAgent>();
        soldier.AddComponent<Animation>();
        var ai = soldier.AddComponent<AIScript>();
        // A null array leaves the field as the AIScript already holds it.
        ai.ArrWalkingPoints = walkingPoints ?? ai.ArrWalkingPoints;
        ai.ArrShootingPoints = shootingPoints ?? ai.ArrShootingPoints;
        // The cannon bullet starts hidden, 1.5 up and 1 ahead of the soldier.
        ai.cannonBullet = Make("CannonBullet", soldier, false, 0, 1.5f, 1);
        ai.cannonBullet.AddComponent<Collider>().radius = 0.3f;
        return ai;
    }

    /// <summary>
    /// Value i is first + step * i for i = 0..8, so Stats(60, 10) gives 60 to 140.
    /// </summary>
    static float[] Stats(float first, float step) => Enumerable.Range(0, 9).Select(i => first + step * i).ToArray();

    static GameObject Make(string name, GameObject parent = null, bool active = true, float x = 0, float y = 0, float z = 0)
    {
        var g = new GameObject(name);
        // Parenting comes before localPosition, so x, y and z are relative to the parent, or world
        // coordinates when there is none; activity is set last.
        if (parent) g.transform.parent = parent.transform;
        g.transform.localPosition = new Vector3(x, y, z);
        g.SetActive(active);
        return g;
    }

    static Text MakeText(string name, GameObject parent = null, string text = "")
    {
        var t = Make(name, parent).AddComponent<Text>();
        t.text = text;
        return t;
    }

    static Button MakeButton(string name, GameObject parent = null, bool active = true) => Make(name, parent, active).AddComponent<Button>();

    static Slider MakeSlider(string name, GameObject parent, float max, float value)
    {
        var s = Make(name, parent).AddComponent<Slider>();
        // The maximum is set before the value, as a slider keeps its value within its range;
        // PlayerHP's value of 100 needs its maximum of 100 in place first.
        s.maxValue = max;
        s.value = value;
        return s;
    }

    static AudioSource MakeSound(string name, GameObject parent, string clip)
    {
        var s = Make(name, parent).AddComponent<AudioSource>();
        s.clip = new AudioClip(clip);
        return s;
    }
}
