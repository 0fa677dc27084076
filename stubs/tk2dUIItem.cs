// Stand-in for 2D Toolkit's tk2dUIItem, a touchable area of the UI: it raises OnDown and OnUp and
// holds the touch that pressed it. The host presses and releases it; there is no touch screen here.
using System;
using UnityEngine;

public class tk2dUIItem : MonoBehaviour
{
    public event Action OnDown;
    public event Action OnUp;
    public tk2dUITouch Touch;

    /// <summary>Host side: a finger goes down on the area at this screen position.</summary>
    public void Press(Vector2 position)
    {
        Touch.position = position;
        if (OnDown != null) OnDown();
    }

    /// <summary>Host side: the finger leaves the area.</summary>
    public void Release()
    {
        if (OnUp != null) OnUp();
    }
}

public struct tk2dUITouch
{
    public Vector2 position;
}
