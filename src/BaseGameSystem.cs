/*
 * Gives every game system lazy access to the shared controllers registered on the scene's
 * CentralControl. Each accessor returns its cached reference when Unity's object test passes.
 * Otherwise it searches the scene with FindObjectOfType and caches that controller's matching
 * field. If no CentralControl exists, the accessor returns null and searches again on its next
 * call; a cached object that Unity has destroyed fails the test and is looked up again.
 */
using UnityEngine;

public class BaseGameSystem : MonoBehaviour
{
    private MenuSystem _ms;
    private ProgressSystem _ps;
    private VisualCardSystem _cs;
    private GameControl _gc;
    private AnalyticsControl _ac;
    private AudioControl _audc;
    private SaveControl _sc;


    public ProgressSystem PS()
    {
        if (_ps) return _ps;

        var centralControl = FindObjectOfType<CentralControl>();
        if (centralControl)
        {
            _ps = centralControl.ps;
        }

        return _ps;
    }

    public VisualCardSystem CS()
    {
        if (_cs) return _cs;

        var centralControl = FindObjectOfType<CentralControl>();
        if (centralControl)
        {
            _cs = centralControl.cs;
        }

        return _cs;
    }

    /// <summary>
    /// The AI, audio, analytics and animation systems reach the game bus, state and players through
    /// this accessor.
    /// </summary>
    public GameControl GC()
    {
        if (_gc) return _gc;

        var centralControl = FindObjectOfType<CentralControl>();
        if (centralControl)
        {
            _gc = centralControl.gc;
        }

        return _gc;
    }

    public MenuSystem MS()
    {
        if (_ms) return _ms;

        var centralControl = FindObjectOfType<CentralControl>();
        if (centralControl)
        {
            _ms = centralControl.ms;
        }

        return _ms;
    }

    public AnalyticsControl AC()
    {
        if (_ac) return _ac;

        var centralControl = FindObjectOfType<CentralControl>();
        if (centralControl)
        {
            _ac = centralControl.ac;
        }

        return _ac;
    }

    public AudioControl AudioCon()
    {
        if (_audc) return _audc;

        var centralControl = FindObjectOfType<CentralControl>();
        if (centralControl)
        {
            _audc = centralControl.audioCon;
        }

        return _audc;
    }

    public SaveControl SC()
    {
        if (_sc) return _sc;

        var centralControl = FindObjectOfType<CentralControl>();
        if (centralControl)
        {
            _sc = centralControl.sc;
        }

        return _sc;
    }


}
