/*
 * Lists the command kinds; its single member takes the int value 0.
 */
namespace TransactionLeftPane.Commands
{
    public enum CommandKind : int
    {
        ExecuteQBCommand
    }
}
