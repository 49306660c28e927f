/// <summary>
/// Map locations. Saves hold the member name (SavedProgress.currentLocationString), and every
/// member needs a MapLocation on the world map.
/// </summary>
public enum LocationID
{
    PortHaven = 0,
}
