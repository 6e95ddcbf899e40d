using System.Collections.Generic;
using ConsoleDomino;
using UnityEngine;

/// <summary>
/// Class, control field for putting bones
/// </summary>
public class FieldController : GameComponent, IGameComponent
{
    /// <summary>
    /// Period of smooth moves for bones
    /// </summary>
    public float timeoutMoveBone = 1.0f;

    /// <summary>
    /// Scale constant for bones put on field
    /// </summary>
    public float changeSizeBone = 0.8f;

    /// <summary>
    /// Use area on camera for lower left
    /// </summary>
    public Transform restrictionDownLeft;

    /// <summary>
    /// Use area on camera for upper right
    /// </summary>
    public Transform restrictionUpRight;

    /// <summary>
    /// Parent for placed bones
    /// </summary>
    public Transform parentBoneCollection;

    /// <summary>
    /// Prototype for creating new instance of bone
    /// </summary>
    public BoneUnity bonePrototype;

    /// <summary>
    /// The first bone for Init the field
    /// </summary>
    public Bone firstBone;

    /// <summary>
    /// List of points for puting new bone on field
    /// </summary>
    public List<FieldDirectionExpansion> recentBone;

    /// <summary>
    /// Field of created BoneUnity
    /// </summary>
    public List<BoneUnity> collection;

    /// <summary>
    /// Sounds of falling bone
    /// </summary>
    public GameObject[] soundsFallBone;

    /// <summary>
    /// prefab for turn
    /// </summary>
    private BoneUnity boneForRotation;

    /// <summary>
    /// An event to handle the input data.
    /// </summary>
    public override event DLogicEvent OnResult;

    /// <summary>
    /// Initialization of field
    /// </summary>
    /// <param name="bone">Bone of game</param>
    /// <param name="boneUnity">Unity instance of bone for Init</param>
    public void FieldInit(Bone bone, BoneUnity boneUnity)
    {
        // The first tile opens all four branch directions from itself, and on_field_completed
        // fires one second after it lands.
        this.firstBone = bone;
        this.InitRecent(boneUnity);
        boneUnity.Bone = bone;
        boneUnity.transform.parent = this.parentBoneCollection;
        boneUnity.name = bone.Id.ToString();
        boneUnity.Show(bone.Id);

        boneUnity.SimpleButton.OnClickEnable += this.HandleOnClickEnable;
        this.collection.Add(boneUnity);

        // The landing sound plays halfway through the one-second move.
        this.Pause(this.timeoutMoveBone / 2, this.SoundPlay);
        // Doubles stand upright, while other tiles are turned 90 degrees to lie across.
        boneUnity.Smooth.Rotate(Quaternion.Euler(new Vector3(0f, 0f, bone.IsDouble ? 0f : 90f)), this.timeoutMoveBone);
        boneUnity.Smooth.Rescale(boneUnity.transform.localScale * this.changeSizeBone, this.timeoutMoveBone);
        boneUnity.Smooth.Move(this.parentBoneCollection.localPosition, this.timeoutMoveBone, () =>
        {
            this.Pause(1, () =>
            {
                this.OnResult(this, new LogicEventArgs("on_field_completed"));
            });
        });
    }

    /// <summary>
    /// Add new bone on field
    /// </summary>
    /// <param name="p">Player action into field</param>
    /// <param name="newBone">New bone for adding</param>
    public void FieldAdd(PlayerAction p, BoneUnity newBone)
    {
        // The side's anchor is read before placement; after the move it is pointed at the new tile
        // so the next one on that side attaches to it.
        var lastBone = this.GetLastBoneBySide(p.PutAside);
        this.InitBoneOnField(p, newBone);
        // The rotation and size are worked out on the hidden helper tile, and the real tile is
        // then animated to match.
        this.CalculateRotate(p, lastBone, this.boneForRotation);
        var positionMove = this.CalculatePosition(this.boneForRotation, lastBone);

        this.Pause(this.timeoutMoveBone / 2, this.SoundPlay);
        newBone.Smooth.Rotate(this.boneForRotation.transform.localRotation, this.timeoutMoveBone);
        newBone.Smooth.Rescale(this.boneForRotation.transform.localScale * this.changeSizeBone, this.timeoutMoveBone);
        newBone.Smooth.Move(positionMove, this.timeoutMoveBone, () =>
        {
            this.Pause(1, () =>
            {
                this.OnResult(this, new LogicEventArgs("on_field_completed"));
            });
        });
        lastBone.LastBone = newBone;
        this.collection.Add(newBone);
    }

    /// <summary>
    /// Reset state of field
    /// </summary>
    public void FieldReset()
    {
        // Destroys every placed tile and empties the list; recentBone is rebuilt by the next
        // FieldInit.
        while (this.collection.Count > 0)
        {
            var bone = this.collection[0];
            Object.DestroyObject(bone.gameObject);
            this.collection.RemoveAt(0);
        }
    }

    /// <summary>
    /// Activation of a bone on the field
    /// </summary>
    /// <param name="idBone">Bone Id</param>
    public void SelectBone(int idBone)
    {
        // Selects only the matching tile and clears any other selected tile.
        foreach (var bone in this.collection)
        {
            if (bone.Id == idBone)
            {
                bone.Select(true);
            }
            else if (bone.IsSelect)
            {
                bone.Select(false);
            }
        }
    }

    /// <summary>
    /// Deselect all bones on the field
    /// </summary>
    public void SelectReset()
    {
        foreach (var bone in this.collection)
        {
            bone.Select(false);
        }
    }

    /// <summary>
    /// Hide Bone for start move
    /// </summary>
    /// <param name="idBone">Bone id</param>
    public void FieldboneClose(int idBone)
    {
        foreach (var bone in this.collection)
        {
            if (bone.Id == idBone)
            {
                bone.Hide();
                break;
            }
        }
    }

    private void Awake()
    {
        this.collection = new List<BoneUnity>();
        // A hidden helper tile, parked at x = 100, used only to work out rotation and size.
        this.boneForRotation = this.CloneBone(this.bonePrototype);
    }

    private void Start()
    {
    }
    
    /// <summary>
    /// Calculation rotate for next bone on field
    /// </summary>
    /// <param name="p">Player action</param>
    /// <param name="lastBone">Description of last bone</param>
    /// <param name="newBone">New Unity instance of bone on field</param>
    private void CalculateRotate(PlayerAction p, FieldDirectionExpansion lastBone, BoneUnity newBone)
    {
        // Starts from the branch's vertical direction. A tile that is not a double gets an extra
        // quarter turn set by its free side and the direction on the horizontal axis; doubles keep
        // the branch angle.
        var z = lastBone.Direction.Y;

        if (!newBone.Bone.IsDouble)
        {
            var side = z == 0 ? (int)lastBone.Direction.X : 1;
            z = side * (p.BoneMove.SideFree == Bone.Side.SideA ? z - 1 : z + 1);
        }

        newBone.transform.Rotate(0f, 0f, 90 * z);
    }

    /// <summary>
    /// Initialization of starting bone
    /// </summary>
    /// <param name="bone">First bone GameObject</param>
    private void InitRecent(BoneUnity bone)
    {
        this.recentBone = new List<FieldDirectionExpansion>();
        this.recentBone.Add(new FieldDirectionExpansion(GameField.Side.Left, bone));
        this.recentBone.Add(new FieldDirectionExpansion(GameField.Side.Right, bone));
        this.recentBone.Add(new FieldDirectionExpansion(GameField.Side.Top, bone));
        this.recentBone.Add(new FieldDirectionExpansion(GameField.Side.Down, bone));
    }

    /// <summary>
    /// Init new bone for adding to field
    /// </summary>
    /// <param name="p">Player action</param>
    /// <param name="newBone">Bone Unity bone on field. Contains bone with Id</param>
    private void InitBoneOnField(PlayerAction p, BoneUnity newBone)
    {
        this.boneForRotation.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, 0));
        this.boneForRotation.Bone = newBone.Bone;
        newBone.Show(p.BoneMove.Id);
        newBone.transform.parent = this.parentBoneCollection;
        newBone.SimpleButton.OnClickEnable += this.HandleOnClickEnable;
    }

    /// <summary>
    /// Input selection handler
    /// </summary>
    /// <param name="sender">tk2dSimpleButton instance</param>
    /// <param name="e">EventArgs</param>
    private void HandleOnClickEnable(object sender, System.EventArgs e)
    {
        var button = sender as tk2dSimpleButton;
        this.OnResult(sender, new LogicEventArgs("on_button_bone", button.name));
    }

    /// <summary>
    /// Checking for an out of camera boundaries
    /// </summary>
    /// <param name="position">Position on axises</param>
    /// <param name="direction">The direction of the moving</param>
    /// <returns>Succes of fail</returns>
    private bool CheckOutOf(Vector3 position, Point direction)
    {
        // Only the axis the branch is growing along is checked against the camera bounds.
        return (direction.Y == 0 && (position.x > this.restrictionUpRight.localPosition.x || position.x < this.restrictionDownLeft.localPosition.x)) ||
                direction.X == 0 && (position.y > this.restrictionUpRight.localPosition.y || position.y < this.restrictionDownLeft.localPosition.y);
    }

    /// <summary>
    /// Calculation of offset moving bone
    /// </summary>
    /// <param name="lastPosition">Last position of bone</param>
    /// <param name="size">Linear sizes of last bone</param>
    /// <param name="lastBone">Most final bone on the field</param>
    /// <param name="newBone">New bone on field</param>
    /// <returns>Corrected position of board</returns>
    private Vector3 CalculateSetoff(Vector3 lastPosition, Vector3 size, FieldDirectionExpansion lastBone, BoneUnity newBone)
    {
        // Turns the branch at a corner. Next to a double the tile moves a full length; otherwise
        // it shifts half the length difference and moves half the length plus the width.
        var shift = lastBone.LastBone.Bone.IsDouble ? 0 : (size.y - size.x) / 2;
        var offset = lastBone.LastBone.Bone.IsDouble ? size.y : (size.y + size.x) / 2;

        var x = lastBone.Direction.X * shift;
        var y = lastBone.Direction.Y * shift;
        // Changes the branch direction for good, so later tiles keep following the new direction.
        lastBone.ChangeDirection();

        if (!newBone.Bone.IsDouble)
        {
            newBone.transform.Rotate(0, 0, -90);
        }

        lastPosition.x += x == 0 ? lastBone.Direction.X * offset : x;
        lastPosition.y += y == 0 ? lastBone.Direction.Y * offset : y;
        return lastPosition;
    }

    /// <summary>
    /// Calculated offset for next bone on the field
    /// </summary>
    /// <param name="lastBone">Last parameter of bone</param>
    /// <param name="lastSize">Last size of bone</param>
    /// <param name="newSize">New Bone size</param>
    /// <param name="direction">The direction of the moving</param>
    /// <returns>Vector3 with offset</returns>
    private Vector3 CalculateShift(Vector3 lastBone, Vector3 lastSize, Vector3 newSize, Point direction)
    {
        // Only the new tile is scaled down, because the last tile on the field is already at field
        // scale.
        newSize *= this.changeSizeBone;
        return new Vector3(
            lastBone.x + ((lastSize.x + newSize.x) / 2) * direction.X,
            lastBone.y + ((lastSize.y + newSize.y) / 2) * direction.Y,
               lastBone.z);
    }

    /// <summary>
    /// Calculated position of boards on field
    /// </summary>
    /// <param name="newBone">New bone for adding</param>
    /// <param name="lastBone">Last bone on field</param>
    /// <returns>Vector3 indexes for position</returns>
    private Vector3 CalculatePosition(BoneUnity newBone, FieldDirectionExpansion lastBone)
    {
        var positionMove = this.CalculateShift(
                            lastBone.LastBone.transform.localPosition,
                            lastBone.LastBone.GetSize(),
                            this.boneForRotation.GetSize(),
                            lastBone.Direction);

        if (this.CheckOutOf(positionMove, lastBone.Direction))
        {
            positionMove = this.CalculateSetoff(
                            lastBone.LastBone.transform.localPosition,
                            this.bonePrototype.GetSize() * this.changeSizeBone,
                            lastBone,
                            newBone);
        }

        return positionMove;
    }

    /// <summary>
    /// Searching cortege by side of placed side in field
    /// </summary>
    /// <param name="side">Side of next bone</param>
    /// <returns>Founded direction object</returns>
    private FieldDirectionExpansion GetLastBoneBySide(GameField.Side side)
    {
        foreach (var item in this.recentBone)
        {
            if (item.SideDirection == side)
            {
                return item;
            }
        }

        // Returns null for a side with no entry, and FieldAdd uses the result without checking.
        return null;
    }

    /// <summary>
    /// Simple initialization of cloned BoneUnity
    /// </summary>
    /// <param name="prototype">BoneUnity instance prototype</param>
    /// <returns>Cloned BoneUnity instance</returns>
    private BoneUnity CloneBone(BoneUnity prototype)
    {
        var boneUnity = (UnityEngine.Object.Instantiate(prototype) as BoneUnity);
        boneUnity.transform.parent = this.parentBoneCollection;
        boneUnity.transform.name = "Bone for rotation";
        boneUnity.transform.localPosition = new Vector2(100, 0);
        return boneUnity;
    }

    /// <summary>
    /// Playing sound, when bone lose on field
    /// </summary>
    private void SoundPlay()
    {
        // Falling-tile sounds obey the same music toggle and play a random clip.
        if (MainSettings.Music)
        {
            Utils.SelectRandom(this.soundsFallBone).audio.Play();
        }
    }
}
