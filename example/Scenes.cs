// The game's scenes, built as Unity's scene files would hold them: the objects, names
// and wiring that the scripts look up. Art is left out; positions place the spawn
// points and the ally's path within reach of the player's guns.
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// Each name maps to a builder that Engine.LoadScene runs. After it returns, LoadScene calls
    /// Activate on every new root, so all the wiring done here is in place before that.
    /// </summary>
    public static void Register()
    {
        Vector3 scifi = new Vector3(-80, 0, 88), desert = new Vector3(-30, -16.098f, 24);
        Engine.scenes["MainMenu"] = MainMenu;
        // These are the names scripts pass to LoadScene. EnemiesManager treats a scene as survival
        // when its name ends in "Survival", which is true of the last two only.
        Engine.scenes["NormalMode scifi"] = () => Level(scifi, true);
        Engine.scenes["Normal desert"] = () => Level(desert, true);
        Engine.scenes["Scifi Survival"] = () => Level(scifi, false);
        Engine.scenes["Desert Survival"] = () => Level(desert, false);
    }

    /// <summary>
    /// A null parent makes a root, whose local position is its world position. active false leaves
    /// the object and everything under it out of Engine.All.
    /// </summary>
    static GameObject Make(string name, GameObject parent = null, bool active = true, Vector3 localPosition = default)
    {
        GameObject made = new GameObject(name, parent?.transform);
        made.SetActive(active);
        made.transform.localPosition = localPosition;
        return made;
    }

    /// <summary>
    /// Every component gets an object of its own, named for it, so "press NAME" and GameObject.Find
    /// reach it by that name.
    /// </summary>
    static T Add<T>(string name, GameObject parent, Vector3 localPosition = default) where T : Component, new()
    {
        return Make(name, parent, true, localPosition).AddComponent<T>();
    }

    static Text Label(string name, GameObject parent, string text = "")
    {
        Text label = Add<Text>(name, parent);
        label.text = text;
        return label;
    }

    static Button Press(string name, GameObject parent, UnityAction onClick)
    {
        Button button = Add<Button>(name, parent);
        button.onClick.AddListener(onClick);
        return button;
    }

    static void MainMenu()
    {
        GameObject canvas = Make("Canvas");
        MainMenuInputManager input = canvas.AddComponent<MainMenuInputManager>();
        GameObject menu = Make("MainMenu", canvas);
        // GameObject.Find sees only active objects. While the panels below start inactive, "press
        // Back" can only reach a Back button in a panel that has been made active.
        Press("Normal", menu, input.OnNormalButtonPressed);
        Press("Endless", menu, input.OnEndlessButtonPressed);
        Press("Shop", menu, input.OnStoreButtonPressed);
        Press("More", menu, input.OnMoreButtonPressed);
        Press("Rate", menu, input.OnRateButtonPressed);
        Press("Audio", menu, input.AudioPressed);
        Press("Rewarded", menu, input.OnRewardedPressed);
        Press("Quit", menu, input.OnQuitButtonPressed);

        GameObject levelSelect = Make("LevelSelect", canvas, false);
        levelSelect.AddComponent<LevelSelectManager>();
        Press("Left", levelSelect, input.OnLevelSelectLeftPressed);
        Press("Right", levelSelect, input.OnLevelSelectRightPressed);
        Press("Back", levelSelect, input.OnEndlessMenuBackButtonPressed);
        GameObject levelButtons = Make("LevelButtons", levelSelect);
        levelButtons.AddComponent<LevelButtonsScript>();
        input.levelButtonsTrans = levelButtons.transform;
        for (int level = 1; level <= 20; level++)
        {
            // The copy is needed because the lambda captures a variable: capturing level itself
            // would give every button the value 21 it holds after the loop.
            int levelNo = level;
            Button button = Press("Btn" + level, levelButtons, () => input.OnLevelPreesed(levelNo));
            GameObject stars = Make("Stars", button.gameObject);
            stars.AddComponent<StarsController>();
            for (int star = 1; star <= 3; star++)
            {
                Add<Image>("Star" + star, stars).color = new Color(0.2f, 0.2f, 0.2f);
            }
        }

        GameObject store = Make("Store", canvas, false);
        foreach (string item in new[] { "Item 6 Hat", "Item 7 Glasses", "Item 8 Boots" })
        {
            // "Item 6 Hat" gives the object name "Item 6" (the first six characters) and the label
            // "Hat" (from index 7), which holds only for one-digit item numbers.
            PropItemScript prop = Add<PropItemScript>(item.Substring(0, 6), store);
            prop.txt1 = Label("Name", prop.gameObject, item.Substring(7));
            prop.txt2 = Label("Price", prop.gameObject);
            prop.buttonText = Label("ButtonText", prop.gameObject);
        }
        Press("Back", store, input.OnEndlessMenuBackButtonPressed);

        GameObject endlessMenu = Make("EndlessMenu", canvas, false);
        Press("Mode1", endlessMenu, input.OnMode1Pressed);
        Press("Mode2", endlessMenu, input.OnMode2Pressed);
        Press("Back", endlessMenu, input.OnEndlessMenuBackButtonPressed);
    }

    // The four level scenes: normal ones have the NormalModeManager and its pause menus,
    // survival ones the PauseMenuController with the wave count.
    static void Level(Vector3 ground, bool normal)
    {
        GameObject gameManager = Make("GameManager");
        gameManager.AddComponent<GameManager>().middleScreenTextGO = Label("MiddleScreenText", gameManager).gameObject;

        GameObject canvas = Make("Canvas");
        InGameInputManager input = canvas.AddComponent<InGameInputManager>();
        GameObject ui = Make("InGameUi", canvas);
        input.enemyKillsCounter = Label("Kills", ui);
        input.coinsCollectedText = Label("Coins", ui);
        // The timer label reaches a script only in normal scenes, through NormalModeManager below.
        Text timer = Label("Timer", ui, "00:00");
        Slider healthBar = Add<Slider>("Health", ui);
        Slider bulletBar = Add<Slider>("Bullets", ui);
        // This position is the centre that the "drag" command measures its offsets from.
        Add<VirtualJoyStick>("Joystick", ui, new Vector3(150, 150, 0));
        ShootButton shoot = Add<ShootButton>("Shoot", ui);
        Press("Pause", ui, input.OnPauseButtonPressed);
        // Both menus are built the same way and start hidden; only PausedMenu gets a Play button.
        foreach (string name in new[] { "PausedMenu", "GameOverMenu" })
        {
            GameObject menu = Make(name, canvas, false);
            Text kills = Label("Kills", menu), coins = Label("Coins", menu), time = Label("Time", menu);
            if (normal)
            {
                PauseMenuControllerNormalMode controller = menu.AddComponent<PauseMenuControllerNormalMode>();
                (controller.kills, controller.coinsCollected, controller.time) = (kills, coins, time);
                (controller.heading, controller.objectiveText) = (Label("Heading", menu), Label("Objective", menu));
            }
            else
            {
                PauseMenuController controller = menu.AddComponent<PauseMenuController>();
                (controller.kills, controller.coinsCollected, controller.time, controller.waves) = (kills, coins, time, Label("Waves", menu));
            }
            if (name == "PausedMenu") Press("Play", menu, input.OnPlayButtonPressed);
            Press("MainMenu", menu, input.OnMainMenuPressed);
            Press("Restart", menu, input.OnRestartPressed);
            Press("Quit", menu, input.OnQuitPressed);
        }

        // EnemyController finds the player by the name "Player" in Start, so the name matters as
        // well as the tag.
        StickManController player = Add<StickManController>("Player", null, ground);
        player.gameObject.tag = "Player";
        player.gameObject.AddComponent<Animator>();
        player.gameObject.AddComponent<IKControl>().ikWeight = 1;
        player.gameObject.AddComponent<Rigidbody>();
        player.gameObject.AddComponent<FixedJoint>();
        // Width 2, height 3 and a centre 1.5 up give a box reaching 1 unit to either side and from
        // the object's position to 3 units above it.
        Box(player.gameObject, 2);
        (player.healthBar, player.bulletBar) = (healthBar, bulletBar);
        // The guns sit 0.3 to either side and 1.5 up, with barrels at the guns' origins, inside
        // the player's own box. Physics.Raycast skips a box that holds the ray's start, so shots
        // pass out of it.
        shoot.leftHandWeapon = Gun("GunLeft", "BarrelLeft", player.gameObject, -0.3f);
        shoot.rightHandWeapon = Gun("GunRight", "BarrelRight", player.gameObject, 0.3f);
        (player.gunLeft, player.barrelLeft) = (shoot.leftHandWeapon.transform, shoot.leftHandWeapon.barrel);
        (player.gunRight, player.barrelRight) = (shoot.rightHandWeapon.transform, shoot.rightHandWeapon.barrel);
        player.hat = Make("Hat", player.gameObject);
        player.glasses1 = Make("Glasses1", player.gameObject);
        player.glasses2 = Make("Glasses2", player.gameObject);
        player.boot1 = Make("Boot1", player.gameObject);
        player.boot2 = Make("Boot2", player.gameObject);

        // This root is inactive, so Engine never sends Start or Update to the enemy, boss and ally
        // kept here. EnemiesManager places copies of the enemy and boss under its own active
        // object.
        GameObject prefabs = Make("Prefabs", null, false);
        EnemyController enemy = Enemy("Enemy", prefabs);
        EnemyController boss = Enemy("Boss", prefabs);
        (boss.health, boss.damage, boss.coins, boss.isBoss) = (400, 10, 100, true);
        // A copy made at ground + (10, 0, 7) is about 18 units (√325) from Destination at ground +
        // (0, 0, -8), so at speed 1 it walks for about 18 seconds. EnemyController looks for it as
        // "Ally(Clone)", the name Unity gives an instantiated copy.
        AllyController ally = Add<AllyController>("Ally", prefabs, ground + new Vector3(10, 0, 7));

        EnemiesManager enemies = Add<EnemiesManager>("Enemies", null);
        (enemies.enemy, enemies.bossEnemy) = (enemy.gameObject, boss.gameObject);
        GameObject spawnPoints = Make("SpawnPoints");
        // The spawn points lie 18 units from the ground point along ±x and ±z. That is beyond
        // EnemyController's default range of 10, so each new enemy walks in before shooting.
        enemies.spawnPoints = new[] { new Vector3(18, 0, 0), new Vector3(-18, 0, 0), new Vector3(0, 0, 18), new Vector3(0, 0, -18) }
            .Select((offset, i) => Make("SpawnPoint" + i, spawnPoints, true, ground + offset).transform).ToArray();
        Make("Destination", null, true, ground + new Vector3(0, 0, -8));

        if (normal)
        {
            NormalModeManager normalMode = gameManager.AddComponent<NormalModeManager>();
            (normalMode.timer, normalMode.playerController, normalMode.ally) = (timer, player, ally.gameObject);
        }
    }

    static Weapon Gun(string name, string barrelName, GameObject player, float x)
    {
        Weapon gun = Add<Weapon>(name, player, new Vector3(x, 1.5f, 0));
        gun.barrel = Make(barrelName, gun.gameObject).transform;
        return gun;
    }

    /// <summary>
    /// EnemyController's Start fetches the Animator, so one is added here together with the
    /// component.
    /// </summary>
    static EnemyController Enemy(string name, GameObject prefabs)
    {
        EnemyController enemy = Add<EnemyController>(name, prefabs);
        enemy.gameObject.tag = "Enemy";
        enemy.gameObject.AddComponent<Animator>();
        enemy.gameObject.AddComponent<IKControl>().ikWeight = 1;
        Box(enemy.gameObject, 1);
        return enemy;
    }

    static void Box(GameObject body, float width)
    {
        BoxCollider box = body.AddComponent<BoxCollider>();
        (box.center, box.size) = (new Vector3(0, 1.5f, 0), new Vector3(width, 3, width));
    }
}
