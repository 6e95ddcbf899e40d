/*
 * Game selection screen. Player-count, game and general buttons each report "on_button" results.
 * The chosen count is kept in currentSelect, its button is disabled to mark it, and counts in
 * countDisable cannot be chosen. SetGame moves the selector onto the named game button, and
 * MoveLeft and MoveRight pass through to the scroller.
 */
using System;
using UnityEngine;

public class SelectGameController : ComponentMovement, IGameComponent
{
    public tk2dSimpleButton[] countPlayer;

    public tk2dSimpleButton[] buttonsGame;

    public tk2dSimpleButton[] buttons;

    public SelectGameScroll gameScroll;

    public SpriteRenderer selector;

    private Vector3 positionSelector;

    /// <summary>
    /// Player counts that cannot be chosen; empty until SetCountDisable is called.
    /// </summary>
    private int[] countDisable = { };

    /// <summary>
    /// Compared with button names, so the count buttons are named by their number.
    /// </summary>
    private string currentSelect = "2";

    public override event DLogicEvent OnResult;

    public void SetCountPlayers(int countPlayers)
    {
        foreach (tk2dSimpleButton button in countPlayer)
            button.Enabled = button.name != countPlayers.ToString();
    }

    public void SetGame(string name)
    {
        foreach (tk2dSimpleButton button in buttonsGame)
            if (name == button.name)
            {
                // Reparenting makes the selector follow that button, and positionSelector keeps
                // the same offset under each one. A name matching no button leaves the selector in
                // place.
                selector.transform.parent = button.transform;
                selector.transform.localPosition = positionSelector;
            }
    }

    public void MoveLeft()
    {
        gameScroll.MoveLeft();
    }

    public void MoveRight()
    {
        gameScroll.MoveRight();
    }

    public void SetCountDisable(int[] counts)
    {
        // If the current choice is now barred, it falls back to "2", which raises a count_players
        // result; "2" itself is not checked against the list.
        countDisable = counts;
        for (int i = 0; i < counts.Length; i++)
            if (counts[i].ToString() == currentSelect)
                SelectNumber("2");
    }

    void Awake()
    {
        Initialization();
        foreach (tk2dSimpleButton button in countPlayer)
            button.OnClickEnable += OnClickButtonCountPlayer;
        foreach (tk2dSimpleButton button in buttons)
            button.OnClickEnable += OnClickButtons;
        foreach (tk2dSimpleButton button in buttonsGame)
            button.OnClickEnable += OnClickButtonsGame;
        // Recorded before any reparenting, relative to the selector's scene parent.
        positionSelector = selector.transform.localPosition;
    }
    
    // Use this for initialization
    void Start()
    {
    
    }
    
    // Update is called once per frame
    void Update()
    {
    
    }

    private void OnClickButtonCountPlayer(object sender, EventArgs e)
    {
        tk2dSimpleButton button = sender as tk2dSimpleButton;
        
        // A click on a barred count returns with no result.
        foreach (int count in countDisable)
            if(button.name == count.ToString())
                return;

        SelectNumber(button.name);
    }

    private void SelectNumber(string name)
    {
        // The assignment stores the new choice and passes it in the same expression; the result
        // goes out before the buttons update.
        OnResult(this, new LogicEventArgs("on_button", new object[]{ "count_players", currentSelect = name}));
        foreach (tk2dSimpleButton button in countPlayer)
            button.Enabled = name != button.name;
    }

    private void OnClickButtons(object sender, EventArgs e)
    {
        OnResult(this, new LogicEventArgs("on_button", new object[]{ (sender as tk2dSimpleButton).name.ToLower(), e}));
    }

    private void OnClickButtonsGame(object sender, EventArgs e)
    {
        // "game_select" comes first, so receivers read the lowercased game name from args[1].
        OnResult(this, new LogicEventArgs("on_button", new object[]{"game_select", (sender as tk2dSimpleButton).name.ToLower(), e}));
    }
}
