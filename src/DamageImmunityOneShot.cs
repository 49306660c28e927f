/*
 * A marker effect that holds only the damage type it applies to.
 */
using UnityEngine;

public class DamageImmunityOneShot : CardEffect {
	public DamageType damageType;
}
