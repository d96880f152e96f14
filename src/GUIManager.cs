/*
 * Draws the minimap render texture through its material in the top-left of the screen, only during
 * OnGUI repaint events.
 */
using UnityEngine;
using UnityEngine.UI;
using Integrated.SoS;
using Integrated.Systems.InventorySystem;
using Chronos;

public class GUIManager : MonoBehaviour
{
	public RenderTexture MiniMapTexture;
	public Material MiniMapMaterial;
    private float offset;
    
    void Awake()
    {
        this.offset = 10;
    }

	void OnGUI() 
	{
		// The rect scales with screen size; at 1920x1080 it starts at (57.6, 54) and is 345.6 by
		// 302.4 pixels.
		Rect MiniMapRect = new Rect (0.03f * Screen.width, 0.05f * Screen.height, 0.18f * Screen.width, 0.28f * Screen.height);
		if (Event.current.type == EventType.Repaint) 
		{
			Graphics.DrawTexture (MiniMapRect, MiniMapTexture, MiniMapMaterial);
		}
	}

}
