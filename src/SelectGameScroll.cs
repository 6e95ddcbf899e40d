/*
 * Carousel over gameGroup: one group sits at positionShow and the others at the left hide point.
 * Each move sends the current group off one side and slides the next in from the other, wrapping
 * at both ends. IsMove blocks new moves until the incoming slide's callback fires.
 */
using System;
using UnityEngine;

public class SelectGameScroll : MonoBehaviour
{
    public SmoothMovement[] gameGroup;

    public Transform positionHideLeft;

    public Transform positionHideRight;

    public Transform positionShow;

    protected bool IsMove { get; set; }

    public int Index { get; protected set; }

    private float speed = 0.4f;

    public void MoveLeft()
    {
        if (IsMove)
            return;

        // Cleared only by the incoming group's completion delegate; the outgoing slide is not
        // awaited.
        IsMove = true;

        gameGroup[Index].Move(positionHideRight.localPosition, speed);
        Index--;
        // Wraps around: with 4 groups, moving left from 0 gives 3.
        if (Index < 0)
            Index = gameGroup.Length - 1;

        // The incoming group starts at the left hide point while the outgoing one leaves to the
        // right.
        gameGroup[Index].Move(positionHideLeft.localPosition, positionShow.localPosition, speed, delegate()
            {
                IsMove = false;
            }
        );
    }

    public void MoveRight()
    {
        if (IsMove)
            return;
        
        IsMove = true;

        // Mirror of MoveLeft: the current group leaves left and the next enters from the right,
        // with 3 wrapping to 0 for 4 groups.
        gameGroup[Index].Move(positionHideLeft.localPosition, speed);
        Index++;
        if (Index >= gameGroup.Length)
            Index = 0;

        gameGroup[Index].Move(positionHideRight.localPosition, positionShow.localPosition, speed, delegate()
            {
                IsMove = false;
            }
        );
    }

    public void Show()
    {
        // Without animation, every group goes to the left hide point, then the current one to the
        // show position.
        foreach(SmoothMovement movement in gameGroup)
            movement.transforms.localPosition = positionHideLeft.localPosition;
        gameGroup[Index].transforms.localPosition = positionShow.localPosition;
    }

    void Awake()
    {
        // An out-of-range Index is reset to 0 before Start calls Show.
        if (Index >= gameGroup.Length || Index < 0)
            Index = 0;
    }
    
    // Use this for initialization
    void Start()
    {
        Show();
    }
}
