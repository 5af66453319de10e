using UnityEngine;

/// <summary>
/// The carousel's sale card, with its button.
/// </summary>
public class SaleLobbyLogic : MonoBehaviour
{
	public tk2dUIItem SaleButton;
}
