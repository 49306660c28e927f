/*
 * Builds a local map from a MapConfig found in TempMapDatabase: a background, a path sprite with a
 * traced polygon collider and a PolyNav2D component, the player at the entry, obstacles, and entry
 * and exit door buttons. A door click stores targetDoor and moves the player through CanvasClick.
 * When CanvasClick reports arrival within 2 units of that door, the door's target area replaces
 * the current map.
 */
using UnityEngine;
using UnityEngine.UI;

public class LocalMapGenerator : MonoBehaviour {

    public Camera mCamera;

    public GameObject playerPrefab;

    public CanvasClick clickListener;

    public Button entryBtn;

    public Button exitBtn;

    public string debugConfigId;

    GameObject currentPlayer;

    MapDoor targetDoor;

    void OnEnable()
    {
        clickListener.onReachDestination += OnReachDestination;
    }

    void OnDisable()
    {
        clickListener.onReachDestination -= OnReachDestination;
    }

    void Start() {
        clickListener.mCamera = mCamera;
        // Assignment replaces the subscription OnEnable added, so only one OnReachDestination
        // handler is attached at start.
        clickListener.onReachDestination = OnReachDestination;
        // This needs TempMapDatabase's Start to have run first, since its lookup table is built
        // there.
        LoadMap(debugConfigId);
    }

    public void LoadMap(string mapId) {
        MapConfig mapConfig = TempMapDatabase.instance.getMapConfig(mapId);

        if(mapConfig) {
            GenerateMap(mapConfig);
        }
    }

    private void GenerateMap(MapConfig mapConfig) {
        // clear current map
        foreach (Transform child in this.transform) {
            Destroy(child.gameObject);
        }

        if(currentPlayer) {
            Destroy(currentPlayer);
        }

        // generate new map
        GameObject bgImage = SpawnNewGameObject(new GameObject(), this.transform);
        bgImage.AddComponent<SpriteRenderer>().sprite = mapConfig.fullBg;

        GameObject pathCollider = SpawnNewGameObject(new GameObject(), this.transform);
        pathCollider.AddComponent<SpriteRenderer>().sprite = mapConfig.pathImage;
        // Adding the collider after the sprite lets Unity trace its outline from the sprite.
        pathCollider.AddComponent<PolygonCollider2D>();
        pathCollider.AddComponent<PolyNav.PolyNav2D>();

        currentPlayer = SpawnNewGameObject(playerPrefab, this.transform);
        currentPlayer.transform.localPosition = mapConfig.mapEntry.localPost;
        entryBtn.transform.position = mapConfig.mapEntry.localPost;
        exitBtn.transform.position = mapConfig.mapExit.localPost;

        // Listeners from the previous map are removed so a door click doesn't also fire the old
        // map's handlers.
        entryBtn.onClick.RemoveAllListeners();
        exitBtn.onClick.RemoveAllListeners();

        entryBtn.onClick.AddListener(()=> {
            targetDoor = mapConfig.mapEntry;
            // MoveTo expects a screen point, so the button's world position is converted back
            // first.
            clickListener.MoveTo((Vector2)Camera.main.WorldToScreenPoint(entryBtn.transform.position));
        });

        exitBtn.onClick.AddListener(()=> {
            targetDoor = mapConfig.mapExit;
            clickListener.MoveTo((Vector2)Camera.main.WorldToScreenPoint(exitBtn.transform.position));
        });

        for(int i = 0; i < mapConfig.mapObstacles.Count; i ++) {
            MapPoint mapPoint = mapConfig.mapObstacles[i];
            GameObject obstacle = SpawnNewGameObject(new GameObject(), this.transform);
            obstacle.AddComponent<SpriteRenderer>().sprite = mapPoint.pointSprite;
            obstacle.transform.localPosition = mapPoint.localPost;
        }
    }

    GameObject SpawnNewGameObject(GameObject objectToSpawn, Transform parent) {
        GameObject objectSpawned = Instantiate(objectToSpawn, parent);
        objectSpawned.transform.localPosition = Vector3.zero;
        objectSpawned.transform.localRotation = Quaternion.identity;
        return objectSpawned;
    }

    public void GoToMap(string mapId) {
        // Empty ids and unknown ids are ignored, leaving the current map in place.
        if(!string.IsNullOrEmpty(mapId)) {
            MapConfig mapConfig = TempMapDatabase.instance.getMapConfig(mapId);
            if(mapConfig != null) {
                GenerateMap(mapConfig);
            }
        }
    }

    void OnReachDestination() {
        if(clickListener.getAgent != null && targetDoor != null) {
            // Arrival counts as reaching the door only within 2 world units of localPost; e.g.
            // stopping 1.5 units away loads targetAreaId, while stopping 3 units away forgets the
            // door.
            if(Vector3.Distance(clickListener.getAgent.transform.position, targetDoor.localPost) < 2f) {
                GoToMap(targetDoor.targetAreaId);
            }
            else {
                targetDoor = null;
            }
        }
    }
}

[System.Serializable]
public class MapDoor
{
    public string targetAreaId;
    public Vector3 localPost;
}
