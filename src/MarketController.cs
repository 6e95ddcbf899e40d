/*
 * Keeps the pile of face-down market bones on screen. MarketInit spawns them scattered and
 * stacked, each with press and click handlers. A press lets the player drag a bone until the left
 * button is released, and a click is reported as "button_market" at the end of the frame. Bones
 * leave singly by identity, from the front, or in groups, with handlers unhooked as each leaves,
 * and MarketReset destroys whatever remains.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;

public class MarketController : GameComponent, IGameComponent
{
    public BoneUnity bonePrototype;

    public Transform parentBoneCollection;

    /// <summary>
    /// Offsets on x and y are drawn from -diffusionRadius to diffusionRadius.
    /// </summary>
    public float diffusionRadius = 1;

    /// <summary>
    /// A click report waiting to be sent; while it is set, further clicks are ignored.
    /// </summary>
    private System.Action method;

    private List<BoneUnity> collection;

    /// <summary>
    /// True while a bone is being dragged, cleared by Update on release.
    /// </summary>
    private bool mouseShift;

    private Transform objectMove;

    /// <summary>
    /// The offset between bone and cursor at grab time, so the bone keeps its place relative to the
    /// pointer rather than jumping to it.
    /// </summary>
    private Vector3 biasCorrection;

    public override event DLogicEvent OnResult;

    public void MarketInit(int count)
    {
        for (int i = 0; i < count; i++)
        {
            BoneUnity bone = CreateBone(bonePrototype);
            // The depth index counts down; with count 3 the z values come out -0.003, -0.002 and
            // -0.001 in creation order.
            Diffusing(bone.transform, diffusionRadius, count - i);
            collection.Add(bone);
        }
    }

    public void MarketRemove(BoneUnity bone)
    {
        // Matches with Equals and removes only the first match; a bone not in the pile changes
        // nothing.
        for (int i = 0; i < collection.Count; i++)
            if (collection[i].Equals(bone))
            {
                collection[i].SimpleButton.OnClickEnable -= HandleOnClickEnable;
                collection[i].SimpleButton.OnDown -= HandleOnDown;
                collection.RemoveAt(i);
                break;
            }
    }

    public void MarketPull()
    {
        // Takes from the front, the earliest bone still in the list. An empty pile makes this
        // index access throw.
        BoneUnity boneUnity = collection[0];
        collection.RemoveAt(0);
        boneUnity.SimpleButton.OnClickEnable -= HandleOnClickEnable;
        boneUnity.SimpleButton.OnDown -= HandleOnDown;
        OnResult(this, new LogicEventArgs("on_market_pull", new object[] { boneUnity }));
    }

    /// <summary>
    /// Takes countGroup times length bones from the front, filling one group before the next. With
    /// countGroup 2 and length 3, items 0–2 form the first group and 3–5 the second. All groups go
    /// out in one event.
    /// </summary>
    public void MarketPullMany(int countGroup, int length)
    {
        List<BoneUnity[]> groups = new List<BoneUnity[]>();
        for (int i = 0; i < countGroup; i++)
        {
            BoneUnity[] bones = new BoneUnity[length];
            for (int j = 0; j < length; j++)
            {
                bones [j] = collection [0];
                collection [0].SimpleButton.OnClickEnable -= HandleOnClickEnable;
                collection [0].SimpleButton.OnDown -= HandleOnDown;
                collection.RemoveAt(0);
            }
            groups.Add(bones);
        }
        OnResult(this, new LogicEventArgs("on_market_pull_many", new object[] { groups }));
    }

    public void MarketReset()
    {
        // Destroys each remaining bone's game object, then empties the list.
        for (int i = 0; i < collection.Count; i++)
            DestroyObject(collection[i].gameObject);
        collection.Clear();
    }
        
    void Awake()
    {
        collection = new List<BoneUnity>();
    }

    // Update is called once per frame
    void Update()
    {
        if (mouseShift)
        {
            OnMouseMove(Input.mousePosition);

            // Update moves the bone every frame, including the release frame, before dragging
            // stops.
            if (Input.GetMouseButtonUp(0))
            {
                mouseShift = false;
                objectMove = null;
            }
        }
    }

    void OnMouseMove(Vector3 mousePosition)
    {
        Vector3 point = Camera.main.ScreenToWorldPoint(mousePosition);
        // The world point under the cursor plus the grab offset.
        objectMove.position = point + biasCorrection;
    }

    void Diffusing(Transform item, float radius, int index)
    {
        item.localPosition = new Vector3(Random.Range(-radius, radius), Random.Range(-radius, radius), -0.001f * index);
        // Rotation is a random whole number of degrees from 0 to 359 about z.
        item.Rotate(0, 0, Random.Range(0, 360));
    }

    BoneUnity CreateBone(BoneUnity bonePrototype)
    {
        BoneUnity boneItem = (BoneUnity) Instantiate(bonePrototype);
        // Every market bone gets id -1 and is shown with -1, so each one is named from the same
        // Id.
        boneItem.Initialization(-1, false);
        boneItem.transform.parent = parentBoneCollection;
        boneItem.name = boneItem.Id.ToString();
        boneItem.Show(-1);

        boneItem.SimpleButton.OnClickEnable += HandleOnClickEnable;
        boneItem.SimpleButton.OnDown += HandleOnDown;
        return boneItem;
    }

    void HandleOnDown(object sender, System.EventArgs e)
    {
        tk2dSimpleButton button = sender as tk2dSimpleButton;
        // Only one bone drags at a time; a press while another is held is ignored.
        if (objectMove == null)
        {
            objectMove = button.transform;
            mouseShift = true;
            biasCorrection = objectMove.position - Camera.main.ScreenToWorldPoint(Input.mousePosition);
        }
    }

    void HandleOnClickEnable(object sender, System.EventArgs e)
    {
        if (method == null)
        {
            // The delegate captures sender so the report names the clicked button; the coroutine
            // sends it at end of frame.
            method = delegate() { OnResult(this, new LogicEventArgs("button_market", new object[] { sender })); };
            StartCoroutine(SendOnResult());
        }
    }

    IEnumerator SendOnResult()
    {
        yield return new WaitForEndOfFrame();
        if (method != null)
        {
            // Sends once and clears, so the next click can queue a new report.
            method();
            method = null;
        }
    }
}
