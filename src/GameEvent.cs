using UnityEngine;

/// <summary>
/// Empty MonoBehaviour with no effect at runtime.
/// </summary>
public class GameEvent : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
