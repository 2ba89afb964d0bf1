/*
 * Reads the attributes on RowAction members: GetDescription returns the Description text, or ""
 * when there is none (for example Empty).
 */
using System;
using System.ComponentModel;
using System.Reflection;

namespace OLB_Workflow.WPF.View
{
    public static class RowActionExtensions
    {
        public static string GetDescription(this RowAction value)
        {
            Type type = value.GetType();
            string name = Enum.GetName(type, value);
            if (name != null)
            {
                FieldInfo field = type.GetField(name);
                if (field != null)
                {
                    DescriptionAttribute attribute = Attribute.GetCustomAttribute(field, typeof(DescriptionAttribute)) as DescriptionAttribute;
                    if (attribute != null)
                    {
                        return attribute.Description;
                    }
                }
            }
            return "";
        }

        public static int GetMatchingId(this RowAction rowAction)
        {
            // Throws when the member has no MatchingId attribute. Ids are not unique:
            // UndepositedFunds and RecordExpense both give 1.
            return int.Parse(rowAction.GetAttribute<MatchingId>().Value.ToString());
        }
    }
}
