using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Intuit.Jalrato.Map.HelpSystem.HelpDataAccess.Manager;
using Intuit.Jalrato.Map.HelpSystem.HelpFileSystem;
using Intuit.Jalrato.Map.HelpSystem.HelpUtilities.Configuration;

namespace Intuit.Jalrato.Map.HelpSystem.HelpDataAccess.Configuration
{
    /// <summary>
    /// Evaluates the help set's conditions against the program's values (ValueRetriever). The
    /// condition map names each condition, the search filter it belongs to and its expression. An
    /// expression is terms joined by "|" (or) and "&amp;" (and, binding closer); a term is NAME=VALUE,
    /// NAME!=VALUE (letter case ignored) or NAME alone (true for yes, true, on or 1), and "!" before a
    /// term negates it. A name that is not in the map is evaluated as an expression itself.
    /// </summary>
    public class ConditionEvaluator
    {
        private static ConditionEvaluator sInstance;
        private readonly List<XElement> mConditions;

        private ConditionEvaluator(List<XElement> conditions)
        {
            mConditions = conditions;
        }

        public static ConditionEvaluator GetInstance()
        {
            if (sInstance == null)
                sInstance = new ConditionEvaluator(DataAccessManager.ReadMap(HelpSystemFileType.ConditionMap).Elements("condition").ToList());
            return sInstance;
        }

        internal static void Reset()
        {
            sInstance = null;
        }

        public bool EvaluateExpression(string condition)
        {
            if (string.IsNullOrEmpty(condition))
                return false;
            XElement named = mConditions.FirstOrDefault(c => string.Equals((string)c.Attribute("name"), condition.Trim(), StringComparison.OrdinalIgnoreCase));
            string expression = named != null ? (string)named.Attribute("expression") : condition;
            return expression.Split('|').Any(any => any.Split('&').All(Term));
        }

        /// <summary>Gives each filter the conditions of its kind, each with whether it holds now.</summary>
        public void SetupQueryFilters(QueryFilterCollection filters)
        {
            foreach (QueryFilter filter in filters)
                foreach (XElement c in mConditions.Where(c => (string)c.Attribute("filter") == filter.FilterName))
                    filter.FilterValues.Add(new FilterValue((string)c.Attribute("name"), EvaluateExpression((string)c.Attribute("name"))));
        }

        private static bool Term(string term)
        {
            string t = term.Trim();
            if (t.StartsWith("!"))
                return !Term(t.Substring(1));
            ValueRetriever values = ValueRetriever.GetInstance();
            int equals = t.IndexOf('=');
            if (equals < 0)
                return t.Equals("true", StringComparison.OrdinalIgnoreCase) || new[] { "yes", "true", "on", "1" }.Contains(values.GetStringValue(t).Trim().ToLowerInvariant());
            bool negated = equals > 0 && t[equals - 1] == '!';
            string name = t.Substring(0, negated ? equals - 1 : equals).Trim();
            bool same = string.Equals(values.GetStringValue(name).Trim(), t.Substring(equals + 1).Trim(), StringComparison.OrdinalIgnoreCase);
            return same != negated;
        }
    }
}
