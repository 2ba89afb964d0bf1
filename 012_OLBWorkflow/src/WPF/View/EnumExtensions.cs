/*
 * Reflection helpers for enums: MatchingId attaches an integer to an enum member, GetAttribute
 * reads a given attribute from a member's field, and GetValueFromDescription maps text back to a
 * member.
 */
using System;
using System.ComponentModel;
using System.Linq;

namespace OLB_Workflow.WPF.View
{
    public class MatchingId : Attribute
    {
        public int Value;
        internal MatchingId(int i)
        {
            Value = i;
        }
    }

    public static class EnumExtensions
    {
        public static TAttribute GetAttribute<TAttribute>(
            this Enum value)
            where TAttribute : Attribute
        {
            var type = value.GetType();
            var name = Enum.GetName(type, value);
            // SingleOrDefault gives null when the member has no such attribute and throws when it
            // has more than one; a value that matches no named member makes GetName return null,
            // and GetField then throws.
            return type.GetField(name)
                .GetCustomAttributes(false)
                .OfType<TAttribute>()
                .SingleOrDefault();
        }

        /// <summary>
        /// Members with a Description match only on that text, the others only on their name.
        /// Example with RowAction: "Pay a Bill" gives PayBill, "Empty" gives Empty, but "Button"
        /// matches nothing and returns default(T), which is Empty.
        /// </summary>
        public static T GetValueFromDescription<T>(this string description)
        {
            var type = typeof(T);
            if (!type.IsEnum) throw new InvalidOperationException();
            foreach (var field in type.GetFields())
            {
                var attribute = Attribute.GetCustomAttribute(field,
                                                                  typeof(DescriptionAttribute)) as DescriptionAttribute;
                if (attribute != null)
                {
                    if (attribute.Description == description)
                    {
                        return (T)field.GetValue(null);
                    }
                }
                else
                {
                    if (field.Name == description)
                        return (T)field.GetValue(null);
                }
            }
            return default(T);
        }

    } 
}
