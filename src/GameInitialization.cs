using UnityEngine;

/// <summary>
/// Global script class
/// </summary>
public class GameInitialization : MonoBehaviour
{
    /// <summary>
    /// Initializes a new instance of the <see cref="GameInitialization"/> class.
    /// </summary>
    public GameInitialization()
    {        
    }

    /// <summary>
    /// Position left bottom on camera
    /// </summary>
    public Transform PositionLeftDown { get; set; }

    /// <summary>
    /// Position right top on camera
    /// </summary>
    public Transform PositionRightTop { get; set; }

    /// <summary>
    /// Before Start
    /// </summary>
    private void Awake()
    {
        // Anchors are created in Awake so that other components can read the corner transforms in
        // their Start.
        this.AddingAnchors();
    }

    /// <summary>
    /// Start component
    /// </summary>
    private void Start()
    {
    }

    /// <summary>
    /// Updated component
    /// </summary>
    private void Update()
    {
    }

    /// <summary>
    /// Creating a camera coordinates of the game
    /// </summary>
    private void AddingAnchors()
    {
        // Creates the lower-left and upper-right corner anchors that mark the visible area.
        this.PositionLeftDown = CreateAnchor("Position Left Down", tk2dBaseSprite.Anchor.LowerLeft).transform;
        this.PositionRightTop = CreateAnchor("Position Right Top", tk2dBaseSprite.Anchor.UpperRight).transform;
    }

    /// <summary>
    /// Create camera anchor
    /// </summary>
    /// <param name="nameAnchor">Name component</param>
    /// <param name="anchor">Anchor type</param>
    /// <returns>Anchor comopnent</returns>
    private tk2dCameraAnchor CreateAnchor(string nameAnchor, tk2dBaseSprite.Anchor anchor)
    {
        var anchorObject = new GameObject(nameAnchor, typeof(tk2dCameraAnchor));
        // Anchors are parented to the main camera and follow its corners; a camera tagged
        // MainCamera must exist.
        anchorObject.transform.parent = Camera.main.transform;
        var component = anchorObject.GetComponent<tk2dCameraAnchor>();
        component.AnchorCamera = Camera.main;
        component.AnchorPoint = anchor;
        return component;
    }
}
