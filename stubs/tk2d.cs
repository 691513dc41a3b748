// Stand-in for 2D Toolkit (tk2d), which no registry serves: the sprite, its animator and the button,
// with only the members that the game's scripts call. Nothing is drawn.
using UnityEngine;

public class tk2dSpriteDefinition
{
    public string name;
}

public class tk2dSprite : Component
{
    public int SortingOrder;

    public tk2dSpriteDefinition CurrentSprite { get; private set; } = new tk2dSpriteDefinition { name = "" };

    public void SetSprite(string name)
    {
        CurrentSprite = new tk2dSpriteDefinition { name = name };
    }
}

/// <summary>
/// Plays a sprite's frames, which are never drawn here.
/// </summary>
public class tk2dSpriteAnimator : Component
{
    public void Play()
    {
    }

    public void Stop()
    {
    }
}

/// <summary>
/// A press released on the button sends the message to the target object, while the button is
/// enabled.
/// </summary>
public class tk2dButton : MonoBehaviour
{
    public GameObject targetObject;
    public string messageName;

    void OnMouseUpAsButton()
    {
        if (enabled)
        {
            targetObject.SendMessage(messageName);
        }
    }
}
