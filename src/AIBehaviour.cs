using UnityEngine;

/// <summary>
/// Enemy AI: tells whoever listens (PlayerHealth) that a shot hit the player.
/// </summary>
public class AIBehaviour : MonoBehaviour
{
	public delegate void PlayerHitFunc();
	public static event PlayerHitFunc PHF;

	/// <summary>
	/// Called by the enemy's shot event when the shot hits the player.
	/// </summary>
	public void HitPlayer()
	{
		if (PHF != null)
		{
			PHF();
		}
	}
}
