/*
 * Holds only a destinationPoint Transform and has no behaviour of its own.
 */
using UnityEngine;

public class TeleportSystemSc : MonoBehaviour {

	public Transform destinationPoint;
}
