using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The sprites of one atlas under Resources, looked up by name.
/// </summary>
public class AtlasSprite {
    Dictionary<string, Sprite> sprites = new Dictionary<string, Sprite>();

    public AtlasSprite(string _path) {
        foreach (Sprite sprite in Resources.LoadAll<Sprite>(_path)) {
            sprites[sprite.name] = sprite;
        }
    }

    /// <summary>
    /// Null for a name the atlas does not hold.
    /// </summary>
    public Sprite GetSprite(string _name) {
        Sprite sprite;
        sprites.TryGetValue(_name, out sprite);
        return sprite;
    }
}
