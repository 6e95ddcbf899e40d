using System;
using ConsoleDomino;

/// <summary>
/// Tracks which way one end of the tile chain grows on the board. It turns a quarter at a time in
/// the order left, top, right, down, then back to left.
/// </summary>
public class FieldDirectionExpansion
{
    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="sideDirection">Side left, right, top, down</param>
    public FieldDirectionExpansion(GameField.Side sideDirection)
    {
        // The rotation count starts at 1, not 0.
        StepRotation = 1;
        SideDirection = sideDirection;
        SetDirection(sideDirection);
    }

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="sideDirection"></param>
    /// <param name="boneInit"></param>
    public FieldDirectionExpansion(GameField.Side sideDirection, BoneUnity boneInit)
    {
        StepRotation = 1;
        SideDirection = sideDirection;
        LastBone = boneInit;
        SetDirection(sideDirection);
    }

    /// <summary>
    /// Current direction
    /// </summary>
    public Point Direction { get; set; }

    /// <summary>
    /// Side Bone
    /// </summary>
    public GameField.Side SideDirection { get; set; }

    /// <summary>
    /// Last Bone
    /// </summary>
    public BoneUnity LastBone { get; set; }

    /// <summary>
    /// Set number side rotation
    /// </summary>
    public int StepRotation { get; protected set; }
    
    /// <summary>
    /// Set direction
    /// </summary>
    /// <param name="sideDirection"></param>
    private void SetDirection(GameField.Side sideDirection)
    {
        switch (sideDirection)
        {
            case GameField.Side.Left: Direction = new Point(-1, 0); break;
            case GameField.Side.Right: Direction = new Point(1, 0); break;
            // Top means positive Y, down means negative Y.
            case GameField.Side.Top: Direction = new Point(0, 1); break;
            case GameField.Side.Down: Direction = new Point(0, -1); break;
            // Any side other than these four throws, so neither constructor accepts it.
            default: throw new Exception("Error direction");
        }
    }

    /// <summary>
    /// Change direction
    /// </summary>
    public void ChangeDirection()
    {
        // Counted before the turn, so only turns out of top or down raise the count. Starting from
        // left, four turns take it from 1 to 3.
        if (Direction.X == 0)
        {
            StepRotation++;
        }

        //Left to Top
        if (Direction.X == -1 && Direction.Y == 0)
        {
            Direction.Set(0, 1);
            return;
        }

        //Top to right
        if (Direction.X == 0 && Direction.Y == 1)
        {
            Direction.Set(1, 0);
            return;
        }

        //Right to down
        if (Direction.X == 1 && Direction.Y == 0)
        {
            Direction.Set(0, -1);
            return;
        }

        //Down to left
        if (Direction.X == 0 && Direction.Y == -1)
        {
            Direction.Set(-1, 0);
            return;
        }
    }

    public override string ToString()
    {
        // The one-argument constructor leaves LastBone unassigned; it then shows empty.
        return string.Format("Bone = {0}; Side = {1}; Direction = {2}", LastBone, SideDirection.ToString(), Direction.ToString());
    }
}
