/*
 * Holds a damage value, a collision layer mask, and this object's collider, fetched on Start.
 */
using UnityEngine;

public class MeleeWeapon : MonoBehaviour {

    public float Damage;
    public LayerMask CollisionLayer;

    public Collider WeaponColliders;

    // Use this for initialization
    void Start () {
        WeaponColliders = GetComponent<Collider>();
	}
}
