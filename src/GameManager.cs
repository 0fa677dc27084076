using UnityEngine;

/// <summary>
/// Runs a level: walks the player in from the spawn point and shows the win screen when every enemy
/// is down, or the loss screen when the player dies.
/// </summary>
public class GameManager : MonoBehaviour
{
    public static bool GameStarts;

    public PlayerManager player;
    public HudScript hud;
    public LevelCompleteScript levelComplete;
    public LevelOverScript levelOver;
    public Transform spawnPoint;
    public Transform firingPoint;
    public EnemyScript[] enemies;

    void Start()
    {
        GC.isGamePaused = false;
        GameStarts = true;
        player.setPosition(spawnPoint);
        player.movePlayer(firingPoint, player.OnStart);
        player.Health.OnGameOver += OnGameOver;
        levelComplete.OnNext = () => Methods.loadScene(1);
    }

    void Update()
    {
        // The win screen clears GameStarts as it shows, so this runs once.
        if (GameStarts && EnemyScript.enemydie >= enemies.Length)
        {
            player.OnComplete();
            hud.setHudActive(false);
            levelComplete.show(true);
        }
    }

    void OnGameOver()
    {
        GameStarts = false;
        player.OnDeath();
        hud.setHudActive(false);
        levelOver.show(true);
    }
}
