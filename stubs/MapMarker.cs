// Stand-in for the minimap's marker, from outside this code: enabled, it shows its object on the map.
using UnityEngine;

public class MapMarker : MonoBehaviour
{
    public void hide() => enabled = false;
}
