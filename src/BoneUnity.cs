using ConsoleDomino;
using UnityEngine;

/// <summary>
/// A tile on the screen: its sprite shows the face of a bone or the back, its button reports
/// clicks, and its SmoothMovement moves it. The object carries a tk2dSprite, a tk2dSimpleButton
/// and a SmoothMovement beside this component.
/// </summary>
public class BoneUnity : MonoBehaviour
{
    /// <summary>
    /// Its size upright at scale 1, in world units.
    /// </summary>
    public Vector3 size = new Vector3(0.25f, 0.5f, 0f);

    /// <summary>
    /// The sprite of the back; the faces are the sprites 0 to 27, by bone id.
    /// </summary>
    public int spriteBack = 28;

    /// <summary>
    /// How far a selected tile stands out.
    /// </summary>
    public float selectShift = 0.1f;

    /// <summary>
    /// The bone it stands for; none for a tile of the market.
    /// </summary>
    public Bone Bone { get; set; }

    /// <summary>
    /// The id of its bone, -1 while it has none.
    /// </summary>
    public int Id
    {
        get { return this.Bone != null ? this.Bone.Id : -1; }
    }

    public tk2dSimpleButton SimpleButton
    {
        get { return this.GetComponent<tk2dSimpleButton>(); }
    }

    public SmoothMovement Smooth
    {
        get { return this.GetComponent<SmoothMovement>(); }
    }

    public bool IsSelect { get; private set; }

    public void Initialization(int id, bool isSelect)
    {
        this.Show(id);
        this.Select(isSelect);
    }

    /// <summary>
    /// Shows the face of the bone with that id; -1 shows the back.
    /// </summary>
    public void Show(int id)
    {
        this.GetComponent<tk2dSprite>().spriteId = id < 0 ? this.spriteBack : id;
    }

    public void Hide()
    {
        this.Show(-1);
    }

    public void Select(bool isSelect)
    {
        if (isSelect != this.IsSelect)
        {
            this.IsSelect = isSelect;
            this.transform.localPosition += new Vector3(0, isSelect ? this.selectShift : -this.selectShift, 0);
        }
    }

    /// <summary>
    /// Its size on the table, as it lies now: turned and scaled.
    /// </summary>
    public Vector3 GetSize()
    {
        Vector3 turned = this.transform.localRotation * Vector3.Scale(this.size, this.transform.localScale);
        return new Vector3(System.Math.Abs(turned.x), System.Math.Abs(turned.y), 0);
    }
}
