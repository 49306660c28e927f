/*
 * Spawns a copy of this effect's GameObject at a card canvas's position and rotation and destroys
 * it after destroyTime seconds.
 */
using UnityEngine;

////EFFECT SCRIPT////
public class AnimationEffect : BaseGameSystem 
{
    public float animationTime;
    public float destroyTime;

    public void CreateAnimationOverCardCanvas(Transform cardCanvasTransform)
    {
        GameObject animationInstance = Instantiate(this.gameObject, cardCanvasTransform.position, Quaternion.identity);
        animationInstance.transform.rotation = cardCanvasTransform.rotation;
        Destroy(animationInstance, destroyTime);
    }
}
