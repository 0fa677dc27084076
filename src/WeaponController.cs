using UnityEngine;

/// <summary>
/// Fires, reloads and swaps the current weapon (GC.currentWeapon). Each weapon keeps its own magazine
/// and reserve, shown on the HUD as "magazine/reserve"; a shot raycasts from the game camera.
/// </summary>
public class WeaponController : MonoBehaviour
{
    public HudScript hud;
    public PlayerControlScript playerControl;
    public Camera gameCamera;
    public float range = 100;

    // One entry a weapon, in the order of GC.Weapon: Pistol, Ak47, F2000, L96A1, M21.
    public int[] magazineSize = { 12, 30, 30, 5, 10 };
    public int[] reserve = { 36, 90, 90, 15, 20 };
    public int[] damage = { 34, 25, 25, 100, 100 };
    // Seconds between the shots of a burst while fire is held; 0 for a weapon that fires once a press.
    public float[] burstRate = { 0, 0.1f, 0.1f, 0, 0 };
    public float[] maxZoom = { 60, 60, 60, 15, 20 };

    private int[] magazine;
    private bool bursting;
    private float burstTimer;
    private bool reloadShown;

    void Start()
    {
        magazine = (int[])magazineSize.Clone();
        equip();
    }

    void Update()
    {
        if (StoreRecord.SwithButton == 1)
        {
            StoreRecord.SwithButton = 0;
            GC.currentWeapon = (GC.Weapon)(((int)GC.currentWeapon + 1) % magazine.Length);
            playerControl.resetSettings();
            equip();
        }

        if (bursting && GC.isFireDown)
        {
            burstTimer += Time.deltaTime;
            if (burstTimer >= burstRate[(int)GC.currentWeapon])
            {
                burstTimer = 0;
                fire();
            }
        }
    }

    public void OnFireStart()
    {
        bursting = burstRate[(int)GC.currentWeapon] > 0;
        burstTimer = 0;
        fire();
    }

    public void OnFireEnd()
    {
        bursting = false;
    }

    public void OnReload()
    {
        int w = (int)GC.currentWeapon;
        int count = Mathf.Min(magazineSize[w] - magazine[w], reserve[w]);
        if (count == 0)
            return;

        magazine[w] += count;
        reserve[w] -= count;
        hud.updateBulletText(magazine[w], reserve[w]);
        showReload(false);
    }

    void fire()
    {
        int w = (int)GC.currentWeapon;
        if (magazine[w] == 0)
        {
            showReload(true);
            return;
        }

        magazine[w]--;
        hud.updateBulletText(magazine[w], reserve[w]);

        RaycastHit hit;
        if (Physics.Raycast(gameCamera.transform.position, gameCamera.transform.forward, out hit, range))
        {
            EnemyScript enemy = hit.transform.GetComponent<EnemyScript>();
            if (enemy != null)
                enemy.TakeDamage(damage[w]);
        }
    }

    void equip()
    {
        int w = (int)GC.currentWeapon;
        hud.updateBulletText(magazine[w], reserve[w]);
        hud.enableZoom(GC.currentWeapon == GC.Weapon.L96A1 || GC.currentWeapon == GC.Weapon.M21, maxZoom[w]);
        showReload(magazine[w] == 0);
    }

    void showReload(bool flag)
    {
        // HudScript starts another blink each time it shows the prompt, so it is asked only on a change.
        if (flag != reloadShown)
        {
            reloadShown = flag;
            hud.showReload(flag);
        }
    }
}
