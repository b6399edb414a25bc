/*
 * Holds a list of sprites and returns the first non-null one whose name matches exactly, or null
 * when none does.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 图集：按名字取精灵
/// </summary>
public class SpriteData : MonoBehaviour
{
    public List<Sprite> sprites = new List<Sprite>();

    public Sprite GetSprite(string name)
    {
        for (int i = 0; i < sprites.Count; i++)
        {
            if (sprites[i] != null && sprites[i].name == name)
            {
                return sprites[i];
            }
        }
        return null;
    }
}
