/*
 * Builds each scene as a tree of objects with their scripts, wiring every script field before any
 * script wakes, since the builders run inside a scene load that holds back Awake and OnEnable
 * until the whole build ends. Register maps build index 0 to Menu and 1 to Gameplay. Both builders
 * start with Services, because a load clears every object of the old scene. Objects made inactive
 * stay out of GameObject.Find and get no messages until something activates them or their parent.
 */
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The two scenes built in code, as the editor's scene files would hold them: the game's scripts with
/// their fields wired to each other and to the UI controls. Scene 0 is the menu, scene 1 gameplay.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Registering again replaces the builder of each index, so calling this before every load, as
    /// the start program does, only overwrites the same two entries.
    /// </summary>
    public static void Register()
    {
        SceneManager.Register(0, Menu);
        SceneManager.Register(1, Gameplay);
    }

    /// <summary>
    /// The new object is first placed under the parent's transform, then set active or not; an
    /// inactive object hides itself and its whole subtree from GameObject.Find.
    /// </summary>
    static GameObject Add(string name, GameObject parent = null, bool active = true)
    {
        GameObject o = new GameObject(name, parent);
        o.SetActive(active);
        return o;
    }

    /// <summary>
    /// Returns the component, not the object, so callers reach the object again through its
    /// gameObject field, as with menu.gameObject below.
    /// </summary>
    static T Add<T>(string name, GameObject parent = null, bool active = true) where T : Component, new()
    {
        return Add(name, parent, active).AddComponent<T>();
    }

    /// <summary>
    /// Each scene gets its own SoundManager and ad object, since loading a scene clears every
    /// object of the old one.
    /// </summary>
    static void Services()
    {
        Add<SoundManager>("SoundManager");
        GameObject ads = Add("GPA");
        ads.AddComponent<UnityAdsImplement>();
        ads.AddComponent<GoogleMobileAdsImplement>();
    }

    public static void Menu()
    {
        Services();
        MenuScript menu = Add<MenuScript>("MainMenu");
        // This scene builds three objects named Cash, under MainMenu, ModePanel and ClassicMode;
        // GameObject.Find returns the first active one in build order, so while MainMenu is active
        // a typed "Cash" reaches this one.
        menu.txtCash = Add<Text>("Cash", menu.gameObject);
        menu.txtXP = Add<Text>("XP", menu.gameObject);

        // Store, Settings, Quit, ModePanel, Loading and ClassicMode are top-level and start
        // inactive, so only MainMenu and its children show until a script activates one; the store
        // gets an empty gun array.
        menu.store = Add<StoreScript>("Store", null, false);
        menu.store.MainMenu = menu;
        menu.store.guns = new GameObject[0];

        SettingsScript settings = menu.settings = Add<SettingsScript>("Settings", null, false);
        settings.MainMenu = menu;
        settings.sound = Add<Toggle>("Sound", settings.gameObject);
        settings.music = Add<Toggle>("Music", settings.gameObject);
        // The toggles reach the settings script only through these listeners, and a Toggle fires
        // them only when isOn really changes, so setting the value it already holds calls nothing.
        settings.sound.onValueChanged.AddListener(settings.OnSoundToggle);
        settings.music.onValueChanged.AddListener(settings.OnMusicToggle);

        menu.quit = Add<QuitPanelScript>("Quit", null, false);
        menu.quit.MainMenu = menu;

        ModePanelScript mode = menu.mode = Add<ModePanelScript>("ModePanel", null, false);
        mode.MainMenu = menu;
        mode.txtCash = Add<Text>("Cash", mode.gameObject);

        // ModePanel and ClassicMode both hold this same Loading script.
        LoadingScript loading = mode.loading = Add<LoadingScript>("Loading", null, false);
        loading.Image1 = Add<Image>("Bar1", loading.gameObject).gameObject;
        loading.Image2 = Add<Image>("Bar2", loading.gameObject).gameObject;

        ClassicModePanel classic = mode.ClassicMode = Add<ClassicModePanel>("ClassicMode", null, false);
        classic.modepanelscript = mode;
        classic.loading = loading;
        classic.txtCash = Add<Text>("Cash", classic.gameObject);
        classic.page1 = Add("Page1", classic.gameObject);
        classic.page2 = Add("Page2", classic.gameObject);
        classic.page3 = Add("Page3", classic.gameObject);
        classic.reward = Add<Text>("Reward", classic.gameObject);
        classic.totalenemies = Add<Text>("TotalEnemies", classic.gameObject);
        classic.enemiesperwave = Add<Text>("EnemiesPerWave", classic.gameObject);
        classic.Playnow = Add("Play", classic.gameObject);
    }

    public static void Gameplay()
    {
        Services();
        // Player carries the manager, the health and look scripts and a disabled NavMeshAgent;
        // while disabled, the agent gets no Update, so it moves nothing until a script enables it.
        GameObject playerObject = Add("Player");
        PlayerManager player = playerObject.AddComponent<PlayerManager>();
        PlayerHealthScript health = player.playerHealth = playerObject.AddComponent<PlayerHealthScript>();
        PlayerControlScript look = player.playerLook = playerObject.AddComponent<PlayerControlScript>();
        playerObject.AddComponent<NavMeshAgent>().enabled = false;
        // The camera is a child 1.5 above the player, so its world position follows the player's:
        // a player at the origin gives a camera at (0, 1.5, 0).
        Camera gameCamera = look.gameCamera = Add<Camera>("Camera", playerObject);
        gameCamera.transform.localPosition = new Vector3(0, 1.5f, 0);
        look.t_camera = gameCamera.transform;
        look.hudCamera = Add<Camera>("HudCamera");

        HudScript hud = Add<HudScript>("HUD");
        hud.gameCamera = gameCamera;
        hud.bullets = Add<Text>("Bullets", hud.gameObject);
        hud.reload = Add<Text>("Reload", hud.gameObject);
        hud.reload.text = "RELOAD";
        hud.reloadFlickerRate = 0.5f;
        hud.zoomBar = Add<Scrollbar>("ZoomBar", hud.gameObject);
        // The look area sits under HUD, so it is active in hierarchy, and the drag command finds
        // it, only while HUD is active.
        look.touchArea = Add<tk2dUIItem>("LookArea", hud.gameObject);
        hud.pausePanel = Add<PausePanelScript>("PausePanel", null, false).gameObject;
        // The bar starts at the player's starting health and the damage overlay starts with alpha
        // 0, so neither shows damage before any hit.
        health.healthSlider = Add<Slider>("HealthBar");
        health.healthSlider.value = health.startingHealth;
        health.damageImage = Add<Image>("Damage");
        health.damageImage.color = Color.clear;

        WeaponController weapon = look.weaponController = Add<WeaponController>("WeaponController");
        weapon.hud = hud;
        weapon.playerControl = look;
        weapon.gameCamera = gameCamera;

        GameManager game = Add<GameManager>("GameManager");
        game.player = player;
        game.hud = hud;
        game.levelComplete = Add<LevelCompleteScript>("LevelComplete", null, false);
        game.levelComplete.CountDownText = Add<Text>("NextCountDown", game.levelComplete.gameObject).gameObject;
        game.levelOver = Add<LevelOverScript>("LevelOver", null, false);
        game.levelOver.CountDownText = Add<Text>("RetryCountDown", game.levelOver.gameObject).gameObject;
        game.spawnPoint = Add("SpawnPoint").transform;
        game.spawnPoint.position = new Vector3(0, 0, -10);
        game.firingPoint = Add("FiringPoint").transform;
        // GameManager's win check compares the kill count with the length of this array, so adding
        // or removing an enemy here changes how many kills a level needs.
        game.enemies = new[] { Enemy("Enemy1", 0, player), Enemy("Enemy2", -2, player), Enemy("Enemy3", 2, player) };
    }

    /// <summary>
    /// Enemy1 stands at (0, 1.5, 10), and Enemy2 and Enemy3 stand at x -2 and 2 with z 12. A ray
    /// from (0, 1.5, 0) along +z meets Enemy1's sphere of radius 1 at distance 9, while the other
    /// two lie 2 to the side, beyond their radius, and are missed.
    /// </summary>
    static EnemyScript Enemy(string name, float x, PlayerManager player)
    {
        EnemyScript enemy = Add<EnemyScript>(name);
        enemy.transform.position = new Vector3(x, 1.5f, x == 0 ? 10 : 12);
        enemy.player = player;
        enemy.gameObject.AddComponent<SphereCollider>().radius = 1;
        return enemy;
    }
}
