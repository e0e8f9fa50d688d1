// Stand-in for the third-party assets: the shooter asset (Invector.vShooter), Control Freak 2 input
// (ControlFreak2) and the minimap (bl_MiniMap, bl_MiniMapItem). Only the members the game calls.
using UnityEngine;

namespace Invector.vShooter
{
	public class vShooterManager : MonoBehaviour
	{
		public bool alwaysAiming;
		public GameObject AimCan;
		public int i;
	}
}

namespace ControlFreak2
{
	public static class CF2Input
	{
		public static bool GetKeyDown(KeyCode key)
		{
			return Input.GetKeyDown(key);
		}
	}
}

public class bl_MiniMap : MonoBehaviour
{
	public GameObject m_Target;
}

public class bl_MiniMapItem : MonoBehaviour
{
	public bool iconShown = true;

	public void HideItem() { iconShown = false; }
	public void ShowItem() { iconShown = true; }
}
