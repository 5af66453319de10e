/*
 * Holds inspector-assigned references for a next-level display's root, texts and sprite.
 */
using UnityEngine;

[System.Serializable]
public class NextLevelDisplay
{
    public GameObject Root;
    public tk2dTextMesh CreditText;
    public tk2dTextMesh VIPText;
    public tk2dSprite Sprite;
}
