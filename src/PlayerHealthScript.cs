using System;
using UnityEngine;
using UnityEngine.UI;
using DarkTonic.MasterAudio;

/// <summary>
/// Keeps the player's health, drives the health bar and red damage flash, and raises OnGameOver
/// once.
/// </summary>
public class PlayerHealthScript : MonoBehaviour
{
    public int startingHealth = 100;    // The amount of health the player starts the game with.
    public int currentHealth;           // The current health the player has.
    public Slider healthSlider;         // Reference to the UI's health bar.
    public Image damageImage;           // Reference to an image to flash on the screen on being hurt.
    public float flashSpeed = 5f;       // The speed the damageImage will fade at.
    public Color flashColour = new Color(1f, 0f, 0f, 0.1f); // The colour the damageImage is set to, to flash.

    private Animator anim;

    private PlayerManager playerManager;
    private bool isDead;                // Whether the player is dead.
    private bool damaged;               // True when the player gets damaged.

    public event Action OnGameOver;

    void Awake()
    {
        // Setting up the references.
        currentHealth = startingHealth;
        playerManager = GetComponent<PlayerManager>();
    }

    /// <summary>
    /// The flash colour is set only on the frame after damage; later frames ease it back to clear
    /// at flashSpeed.
    /// </summary>
    void Update()
    {
        // If the player has just been damaged...
        if (damaged)
        {
            // ... set the colour of the damageImage to the flash colour.
            damageImage.color = flashColour;
        }
        // Otherwise...
        else
        {
            // ... transition the colour back to clear.
            damageImage.color = Color.Lerp(damageImage.color, Color.clear, flashSpeed * Time.deltaTime);
        }

        // Reset the damaged flag.
        damaged = false;
    }

    public void TakeDamage(int amount)
    {
        damaged = true;

        // Health is not clamped and may go negative; the slider gets the raw value.
        currentHealth -= amount;

        healthSlider.value = currentHealth;

        // isDead makes sure OnGameOver fires only once, even if more damage lands after health
        // reaches zero.
        if (currentHealth <= 0 && !isDead)
        {
            Death();
        }
    }

    void Death()
    {
        isDead = true;
        if(OnGameOver != null)
        {
            OnGameOver();
        }

    }
}
