using UnityEngine;

/// <summary>
/// A drag whose object is meant to be dropped onto target to play.
/// </summary>
public class DragNPlayObject : Drag {
    public Collider2D target;
}
