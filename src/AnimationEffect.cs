using UnityEngine;

////EFFECT SCRIPT////
public class AnimationEffect : BaseGameSystem 
{
    public float animationTime;
    public float destroyTime;

    /// <summary>
    /// Clones this object at the canvas position and rotation, then destroys the clone after
    /// destroyTime seconds.
    /// </summary>
    public void CreateAnimationOverCardCanvas(Transform cctrans)
    {
        GameObject go = Instantiate(this.gameObject, cctrans.position, Quaternion.identity);
        go.transform.rotation = cctrans.rotation;
        Destroy(go, destroyTime);
    }
}
