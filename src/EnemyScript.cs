using UnityEngine;

/// <summary>
/// An enemy that hits the player every few seconds while the game runs, and goes down when its
/// health runs out.
/// </summary>
public class EnemyScript : MonoBehaviour
{
    /// <summary>
    /// Enemies killed in this level. It outlives a scene load, so the screens that leave the level
    /// reset it.
    /// </summary>
    public static int enemydie;

    public int health = 100;
    public int damage = 10;
    public float attackRate = 3;
    public PlayerManager player;

    private float attackTimer;

    void Update()
    {
        if (!GameManager.GameStarts)
            return;

        attackTimer += Time.deltaTime;
        if (attackTimer >= attackRate)
        {
            attackTimer = 0;
            player.setDamage(damage);
        }
    }

    public void TakeDamage(int amount)
    {
        health -= amount;
        if (health <= 0)
        {
            enemydie++;
            this.gameObject.SetActive(false);
        }
    }
}
