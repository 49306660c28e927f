/*
 * Two-member enum for tween setups; FromTo comes first, making it the default.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

namespace DentedPixel.LTEditor
{
    public enum LeanTweenBetween { 
        FromTo,
        To}
}
