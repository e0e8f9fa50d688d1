using UnityEngine;

public class WeaponSelector : MonoBehaviour
{
	/// <summary>
	/// Index of the gun picked in the store, in the order of StoreManager.gunPropertiesPanels.
	/// </summary>
	public static int currentSelectedGun;
}
