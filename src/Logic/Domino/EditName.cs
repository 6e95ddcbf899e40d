namespace Logic.Domino
{
    /// <summary>
    /// The player types a name and confirms it with ok: a name that is not empty is saved as
    /// "my_name", and the logic given (by name) is entered again with "edit_name".
    /// </summary>
    public class EditName : DominoUnityLogicAdvanced
    {
        private string callbackLogic;

        public override void OnEnter(params object[] args)
        {
            callbackLogic = (string)args[0];
            ParentAdvanced.DoGlobalEvent(this, "on_enter_name_edit");
        }

        public override void Button(params object[] args)
        {
            string name = args[1] as string == "ok" ? ((string)args[2]).Trim() : string.Empty;
            if (name.Length > 0)
            {
                SaveData.Set("my_name", name);
                ParentAdvanced.SetActiveLogic(callbackLogic, "edit_name");
            }
        }
    }
}
