using System.Collections.Generic;

/// <summary>
/// The error texts that a field's rules report.
/// </summary>
internal class ErrorList : List<string>
{
}
