using UnityEngine;

/// <summary>
/// A button: tapping the object runs OnAction.
/// </summary>
public abstract class ButtonAction : MonoBehaviour {

    void OnMouseDown()
    {
        OnAction();
    }

    public abstract void OnAction();
}
