namespace QBMoneyBar.Commands
{
    /// <summary>
    /// What the view model asks of the host; ExecuteQBCommand runs a qbw: command.
    /// </summary>
    public enum CommandKind
    {
        ExecuteQBCommand
    }
}
