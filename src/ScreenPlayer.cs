using System;
using System.Collections.Generic;
using ConsoleDomino;
using UnityEngine;

/// <summary>
/// The game screen: the players' hands, the menu button, and the pauses of the game. Seat 0 (the
/// person) has its tiles face up and clicks them; the computer seats' tiles lie face down. A tile
/// that enters or leaves a hand is answered at once and moves over the next frames.
/// </summary>
public class ScreenPlayer : GameComponent, IGameComponent
{
    /// <summary>
    /// Where the hands lie around the table: below, left, above, right.
    /// </summary>
    public Transform[] places;

    public tk2dSimpleButton buttonMenu;

    /// <summary>
    /// From one tile of a hand to the next.
    /// </summary>
    public Vector3 offsetBone = new Vector3(0.3f, 0, 0);

    public float timeMove = 0.5f;

    private Transform[] seats = new Transform[0];

    private List<BoneUnity>[] hands = new List<BoneUnity>[0];

    public override event DLogicEvent OnResult;

    /// <summary>
    /// Two players sit face to face, more sit around from the left.
    /// </summary>
    public void SetPlayersCount(int countPlayers)
    {
        this.PlayersReset();
        this.seats = countPlayers == 2 ? new[] { this.places[0], this.places[2] } : this.places;
        this.hands = new List<BoneUnity>[countPlayers];
        for (int i = 0; i < countPlayers; i++)
        {
            this.hands[i] = new List<BoneUnity>();
        }
    }

    /// <summary>
    /// Turns the seat's tiles face up.
    /// </summary>
    public void PlayerShow(int id, List<Bone> bones)
    {
        foreach (BoneUnity tile in this.hands[id])
        {
            tile.Show(tile.Id);
        }
    }

    public void PlayerPush(int id, Bone bone, BoneUnity tile)
    {
        tile.Bone = bone;
        tile.name = bone.Id.ToString();
        tile.transform.parent = this.seats[id];
        tile.Show(id == 0 ? bone.Id : -1);
        tile.Smooth.Rotate(Quaternion.Euler(new Vector3(0, 0, 0)), this.timeMove);
        if (id == 0)
        {
            tile.SimpleButton.OnClickEnable += this.HandleOnClickEnable;
        }

        this.hands[id].Add(tile);
        this.Arrange(id);
        this.OnResult(this, new LogicEventArgs("on_player_push"));
    }

    /// <summary>
    /// The tile of the bone leaves the hand face up, clickable on the field.
    /// </summary>
    public void PlayerPull(int id, Bone bone)
    {
        BoneUnity tile = this.hands[id].Find(t => t.Id == bone.Id);
        this.hands[id].Remove(tile);
        tile.SimpleButton.OnClickEnable -= this.HandleOnClickEnable;
        tile.SimpleButton.Enabled = true;
        tile.Select(false);
        tile.Show(bone.Id);
        this.Arrange(id);
        this.OnResult(this, new LogicEventArgs("on_player_pull", bone, tile));
    }

    /// <summary>
    /// Of seat 0's tiles, only those given can be clicked.
    /// </summary>
    public void PlayerInfo(int id, List<Bone> bones)
    {
        if (id == 0)
        {
            foreach (BoneUnity tile in this.hands[0])
            {
                tile.SimpleButton.Enabled = bones.Exists(b => b.Id == tile.Id);
            }
        }
    }

    public void SelectBone(int idBone)
    {
        foreach (BoneUnity tile in this.hands[0])
        {
            tile.Select(tile.Id == idBone);
        }
    }

    public void SelectReset()
    {
        this.SelectBone(-1);
    }

    public void PlayersReset()
    {
        foreach (List<BoneUnity> hand in this.hands)
        {
            foreach (BoneUnity tile in hand)
            {
                DestroyObject(tile.gameObject);
            }

            hand.Clear();
        }
    }

    public void Wait(float seconds)
    {
        this.Pause(seconds, () => this.OnResult(this, new LogicEventArgs("on_wait_pause")));
    }

    private void Awake()
    {
        this.buttonMenu.OnClickEnable += (sender, e) => this.OnResult(this, new LogicEventArgs("on_button", "menu"));
    }

    private void Arrange(int id)
    {
        for (int i = 0; i < this.hands[id].Count; i++)
        {
            this.hands[id][i].Smooth.Move(this.offsetBone * i, this.timeMove);
        }
    }

    private void HandleOnClickEnable(object sender, EventArgs e)
    {
        this.OnResult(this, new LogicEventArgs("on_button_bone", (sender as tk2dSimpleButton).name));
    }
}
