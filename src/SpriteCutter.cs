using UnityEngine;

public class SpriteCutter {

    /// <summary>
    /// A new sprite of the same texture, cut to heightPart and widthPart of the sprite's rect
    /// (1 = whole), kept from the pivot's corner.
    /// </summary>
    public static Sprite Cut(Sprite sprite, float heightPart, float widthPart, Vector2 pivot)
    {
        Rect r = sprite.rect;
        float w = r.width * widthPart;
        float h = r.height * heightPart;
        Rect cut = new Rect(r.x + (r.width - w) * pivot.x, r.y + (r.height - h) * pivot.y, w, h);
        return Sprite.Create(sprite.texture, cut, pivot);
    }
}
