/// <summary>
/// Names three ordered options, stored as the int values 0, 1 and 2.
/// </summary>
internal enum OptionKind : int
{
	First = 0,
	Second = 1,
	Third = 2
}
