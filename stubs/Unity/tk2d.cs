// Stand-in for 2D Toolkit (global tk2d* classes): the members this project calls. Buttons are
// clicked by the host program through Host.Click and Host.Press.
using System;
using UnityEngine;

public class tk2dBaseSprite : MonoBehaviour
{
    public enum Anchor
    {
        LowerLeft,
        UpperRight,
    }

    /// <summary>The sprite shown, by its index in the sprite collection.</summary>
    public int spriteId;
}

public class tk2dSprite : tk2dBaseSprite
{
}

public class tk2dSpriteAnimator : MonoBehaviour
{
}

/// <summary>Keeps its transform on a corner of the camera's view.</summary>
public class tk2dCameraAnchor : MonoBehaviour
{
    public Camera AnchorCamera;

    public tk2dBaseSprite.Anchor AnchorPoint;

    private void Update()
    {
        if (this.AnchorCamera != null)
        {
            this.transform.position = this.AnchorCamera.ScreenToWorldPoint(this.AnchorPoint == tk2dBaseSprite.Anchor.LowerLeft
                ? new Vector3(0, 0, 0)
                : new Vector3(this.AnchorCamera.pixelWidth, this.AnchorCamera.pixelHeight, 0));
        }
    }
}

/// <summary>
/// A button: while Enabled, a press raises OnDown and a click raises OnDown then OnClickEnable,
/// with the button as sender.
/// </summary>
public class tk2dSimpleButton : MonoBehaviour
{
    public bool Enabled = true;

    public event EventHandler OnDown;

    public event EventHandler OnClickEnable;

    internal void Down()
    {
        if (this.OnDown != null)
        {
            this.OnDown(this, EventArgs.Empty);
        }
    }

    internal void ClickEnable()
    {
        if (this.OnClickEnable != null)
        {
            this.OnClickEnable(this, EventArgs.Empty);
        }
    }
}
