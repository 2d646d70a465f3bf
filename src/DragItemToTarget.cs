using UnityEngine;

/// <summary>
/// A drag whose item is meant to be dropped onto target.
/// </summary>
public class DragItemToTarget : Drag {
    public Collider2D target;
}
