// Stand-in for the publisher's start-up script (PiranhaScript): only the flag that the menu reads.
// Nothing sets it, so the menu's spider shows.
using UnityEngine;

public class PiranhaScript : MonoBehaviour
{
	public static bool GameCheck;
}
