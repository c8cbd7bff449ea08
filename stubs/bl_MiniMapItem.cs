// Stand-in for a store asset's minimap marker (bl_MiniMapItem), written from the game's calls: enabled
// shows the marker on the map; DestroyItem takes it off for good. There is no map to draw it on.
using UnityEngine;

public class bl_MiniMapItem : MonoBehaviour
{
	public void DestroyItem(bool inmediate)
	{
		enabled = false;
		Destroy(this);
	}
}
