using System.Collections.Generic;
using Intuit.Payroll.ServiceGateway.Util;

/// <summary>
/// Runs the rules it holds on a value; an empty value fails only when it or one of its rules is required.
/// </summary>
internal class CompositeValidationRule : StringValidationRule
{
    private readonly List<ValidationRule> rules;

    public CompositeValidationRule(List<ValidationRule> rules)
    {
        this.rules = rules;
    }

    public override void IsValid(string[] inputs, ref ErrorList result)
    {
        if (HasValue(inputs))
        {
            foreach (ValidationRule rule in rules)
            {
                rule.IsValid(inputs, ref result);
            }
        }
        else if (Required || rules.Exists(rule => rule.Required))
        {
            result.Add(ResourceHelper.GetString(IDS_STRVAL_REQUIRED));
        }
    }
}

internal class RequiredRule : CompositeValidationRule
{
    public RequiredRule(List<ValidationRule> rules) : base(rules)
    {
    }
}

internal class ChoiceValidationRule : CompositeValidationRule
{
    public ChoiceValidationRule(List<ValidationRule> rules) : base(rules)
    {
    }
}

internal class PresenceRule : CompositeValidationRule
{
    public PresenceRule(List<ValidationRule> rules) : base(rules)
    {
    }
}

internal class EqualityRule : CompositeValidationRule
{
    public EqualityRule(List<ValidationRule> rules) : base(rules)
    {
    }
}

internal class GroupValidationRule : CompositeValidationRule
{
    public GroupValidationRule(List<ValidationRule> rules) : base(rules)
    {
    }
}

/// <summary>
/// The rule of a field that has nothing to check.
/// </summary>
internal class NoValidationRule : ValidationRule
{
    public bool Required { get; set; }

    public void IsValid(string[] inputs, ref ErrorList result)
    {
    }
}
