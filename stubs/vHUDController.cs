// Stand-in for a store asset's player HUD (vHUDController), written from the game's calls: the damage
// flash shows while damaged is set, then clears.
using UnityEngine;
using UnityEngine.UI;

public class vHUDController : MonoBehaviour
{
	public static vHUDController instance;
	public Image damageImage;
	public bool damaged;

	void Awake()
	{
		instance = this;
	}

	void Update()
	{
		damageImage.enabled = damaged;
		damaged = false;
	}
}
