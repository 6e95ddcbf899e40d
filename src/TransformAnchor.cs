/*
 * Snaps an object's x or y to a screen-edge point exposed by GameInitialization. After the first
 * frame ends, Left and Down use the left-down point and Right and Top the right-top point. Left
 * and Right change only x, Top and Down only y, and z is always kept; None changes nothing.
 */
using System.Collections;
using UnityEngine;

public class TransformAnchor : MonoBehaviour
{
    public enum SideAnchor { Top, Down, Left, Right, None }

    public SideAnchor anchor = SideAnchor.None;

    /// <summary>
    /// If the transform no specified, targated is the current transform;
    /// </summary>
    public Transform transformObject;

    private GameInitialization gameInitialization;

    void Awake()
    {
        // The first GameInitialization found in the scene; if none exists, it stays null and any
        // side other than None fails in Start.
        gameInitialization = FindObjectOfType<GameInitialization>();
        if (transformObject == null)
            transformObject = transform;
    }

    IEnumerator Start()
    {
        // The anchor points are read only at the end of the first frame, not during Start itself.
        yield return new WaitForEndOfFrame();
        switch (anchor)
        {
            case SideAnchor.Left:
                SetPosition(gameInitialization.PositionLeftDown, new Vector2(1, 0));
                break;

            case SideAnchor.Right:
                SetPosition(gameInitialization.PositionRightTop, new Vector2(1, 0));
                break;

            case SideAnchor.Top:
                SetPosition(gameInitialization.PositionRightTop, new Vector2(0, 1));
                break;

            case SideAnchor.Down:
                SetPosition(gameInitialization.PositionLeftDown, new Vector2(0, 1));
                break;
        }
    }

    void SetPosition(Transform positionAnchor, Vector2 vector)
    {
        Vector3 position = transformObject.position;
        // A zero component keeps the object's own coordinate, and a non-zero one takes the
        // anchor's. For example, (1, 0) with anchor x 3 moves (0, 2, 5) to (3, 2, 5).
        transformObject.position = new Vector3(vector.x == 0 ? position.x : positionAnchor.position.x,
                                               vector.y == 0 ? position.y : positionAnchor.position.y,
                                               transformObject.position.z);
    }
}
