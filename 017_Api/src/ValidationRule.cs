/// <summary>
/// A check of a credential field's input; the errors it finds go into the list.
/// </summary>
internal interface ValidationRule
{
    bool Required { get; set; }

    void IsValid(string[] inputs, ref ErrorList result);
}
