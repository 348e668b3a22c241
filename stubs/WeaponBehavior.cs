// Stand-in for the first-person asset's weapon script: only whether the player may use the weapon.
using UnityEngine;

public class WeaponBehavior : MonoBehaviour
{
    public bool haveWeapon;
}
