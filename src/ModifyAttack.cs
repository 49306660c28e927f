/*
 * Base attack modifier returning a flat modifiedDamage that subclasses make conditional.
 */
using UnityEngine;

public class ModifyAttack : CardEffect
{
	public int modifiedDamage;
	public virtual int GetModifiedAmount (Character defender = null) {
		return modifiedDamage;
	}
}
