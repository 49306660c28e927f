/// <summary>
/// Weapon card; current attack and durability are kept apart from the initial values so
/// InitialiseStats can restore them.
/// </summary>
public class Weapon : Card
{
    public bool isRanged;
    public int initialAttack;
    public int initialDurability;
    public DamageType damageType;
    public WeaponType weaponType;
    protected int currentAttack;
    protected int currentDurability;
    
    public virtual int GetCurrentAttack()
    {
        return currentAttack;
    }

    public void SetCurrentAttack(int newAttack) 
    {
        currentAttack = newAttack;
        // The hero is republished too, so anything showing the hero sees the new weapon attack.
        GC().Bus.Publish(new CardStatusChangedEvent(this));
        GC().Bus.Publish(new CardStatusChangedEvent(controllingPlayer.GetHero()));
    }
    
    public void SetCurrentDurability(int newDurability)
    {
        currentDurability = newDurability;
        GC().Bus.Publish(new CardStatusChangedEvent(this));
    }
    
    public int GetCurrentDurability()
    {
        return currentDurability;
    }

    public override void InitialiseStats()
    {
        base.InitialiseStats();
        currentDurability = initialDurability;
        currentAttack = initialAttack;
    }

    /// <summary>
    /// Each call uses one durability; the weapon is discarded only when it reaches exactly zero.
    /// </summary>
    public virtual void ReduceDuration(bool isCountering)
    {
        currentDurability--;
        
        if(currentDurability == 0)
        {           
            // The weapon is discarded first, then a waiting weapon is cast in its place.
            controllingPlayer.DiscardCard(this);

            // Start the delayedWeapon if there is one
            if (controllingPlayer.delayedCard != null && controllingPlayer.delayedCard is Weapon)
            {
                controllingPlayer.CastCard(controllingPlayer.delayedCard);
            }
            
            // On expiry the expired event is sent instead of a status change.
            GC().Bus.Publish(new WeaponExpiredEvent(this));
        }
        else
        {
            GC().Bus.Publish(new CardStatusChangedEvent(this));
        }
    }
    
    public bool IsEquipped()
    {
        return this == controllingPlayer.currentWeapon;
    }

    public override string GetCardDescription()
    {
        return (isRanged ? MS().GetLocalizedString("Ranged", "Ranged") : MS().GetLocalizedString("Melee", "Melee"))
            + " " +  MS().GetLocalizedString(damageType.ToString(), damageType.ToString())
            + "\n" + base.GetCardDescription();
    }

}
