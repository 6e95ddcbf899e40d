using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// A view: what it reports (a click, the end of a move) goes out through OnResult to the
/// assigner beside it.
/// </summary>
public interface IGameComponent
{
    event DLogicEvent OnResult;
}

/// <summary>
/// Base of the views; a view that reports something overrides OnResult, which here keeps no
/// handlers.
/// </summary>
public class GameComponent : MonoBehaviour, IGameComponent
{
    public virtual event DLogicEvent OnResult
    {
        add { }
        remove { }
    }

    /// <summary>
    /// Calls the action once the seconds have passed.
    /// </summary>
    public void Pause(float seconds, Action action)
    {
        this.StartCoroutine(this.WaitAndDo(seconds, action));
    }

    private IEnumerator WaitAndDo(float seconds, Action action)
    {
        yield return new WaitForSeconds(seconds);
        action();
    }
}

/// <summary>
/// A view that is shown by standing at positionShow and hidden by standing at positionHide; it
/// starts hidden. Without those positions it stays where it is.
/// </summary>
public class SimpleMovement : GameComponent
{
    public Transform positionShow;

    public Transform positionHide;

    public void Initialization()
    {
        if (this.positionHide != null)
        {
            this.transform.localPosition = this.positionHide.localPosition;
        }
    }

    public virtual void Show(params object[] args)
    {
        this.MoveTo(this.positionShow);
    }

    public virtual void Hide(params object[] args)
    {
        this.MoveTo(this.positionHide);
    }

    protected virtual void MoveTo(Transform position)
    {
        if (position != null)
        {
            this.transform.localPosition = position.localPosition;
        }
    }
}

/// <summary>
/// The same, sliding between the two positions over timeMove seconds.
/// </summary>
public class ComponentMovement : SimpleMovement
{
    public float timeMove = 0.5f;

    protected override void MoveTo(Transform position)
    {
        var smooth = this.GetComponent<SmoothMovement>();
        if (smooth == null)
        {
            smooth = this.gameObject.AddComponent<SmoothMovement>();
        }

        smooth.Move(position.localPosition, this.timeMove);
    }
}
