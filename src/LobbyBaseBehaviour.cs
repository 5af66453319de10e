using UnityEngine;

/// <summary>
/// The lobby's behaviours; holds the cross promotion that the lobby shows, null when it has none.
/// </summary>
public class LobbyBaseBehaviour : MonoBehaviour
{
	public static CrossPromotion CrossPromo { get; set; }

	public static bool TryGetCrossPromo(out CrossPromotion crossPromo)
	{
		crossPromo = CrossPromo;
		return crossPromo != null;
	}
}
