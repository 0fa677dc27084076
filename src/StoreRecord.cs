using UnityEngine;

/// <summary>
/// Store state: the saved equipped gun (1 to 5, in the order of GC.Weapon), the gun chosen for play,
/// and the swap request that WeaponController answers.
/// </summary>
public static class StoreRecord
{
    public static int EquipedGun
    {
        get { return PlayerPrefs.GetInt("EquipedGun", 1); }
    }

    public static int selectedGun = 1;

    /// <summary>
    /// 1 while the swap button has been pressed and the weapon not yet swapped.
    /// </summary>
    public static int SwithButton;
}
