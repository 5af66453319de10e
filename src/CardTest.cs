using UnityEngine;

/// <summary>
/// Basic test of the <see cref="PlayingCard"/> flip controls.
/// </summary>
public class CardTest : MonoBehaviour
{

    /// <summary>
    /// The card in the scene to test the flip controls on.
    /// </summary>
    public PlayingCard Card;

    /// <summary>
    /// Start() flips the card face down so that it starts face down.
    /// </summary>
    void Start()
    {
        Card.FlipTo(false, () => { }, true, 0.5f);
    }

    /// <summary>
    /// OnGUI draws a basic IMGUI button.  When this button is pressed, the card flips over.
    /// </summary>
    void OnGUI()
    {
        // Square button, a tenth of screen height on each side; integer division gives 108 pixels
        // at 1080.
        if (GUILayout.Button("Flip", GUILayout.Height(Screen.height / 10), GUILayout.Width(Screen.height / 10)))
        {
            // Flips toward the opposite of the current face, so each press toggles.
            if (Card.FaceUp)
                Card.FlipTo(false, () => { }, false, 5f);
            else
                Card.FlipTo(true, () => { }, false, 5f);
        }
    }
}
