using UnityEngine;

/// <summary>
/// Marks its object on the minimap until OnLight removes it.
/// </summary>
public class MapMarker : MonoBehaviour {
}
