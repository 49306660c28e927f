/*
 * Gives one component references to the game's subsystems, which are assigned from the scene.
 */
using UnityEngine;

public class CentralControl : MonoBehaviour
{
    public MenuSystem ms;
    public ProgressSystem ps;
    public VisualCardSystem cs;
    public GameControl gc;
    public AnalyticsControl ac;
    public AudioControl audioCon;
    public SaveControl sc;
}
