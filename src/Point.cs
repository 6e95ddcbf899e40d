/// <summary>
/// A direction on the board: X to the right, Y upwards.
/// </summary>
public class Point
{
    public Point(float x, float y)
    {
        this.Set(x, y);
    }

    public float X { get; private set; }

    public float Y { get; private set; }

    public void Set(float x, float y)
    {
        this.X = x;
        this.Y = y;
    }

    public override string ToString()
    {
        return string.Format("({0}, {1})", this.X, this.Y);
    }
}
