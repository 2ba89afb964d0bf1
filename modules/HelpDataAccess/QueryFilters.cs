using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Intuit.Jalrato.Map.HelpSystem.HelpDataAccess.Manager
{
    /// <summary>One condition of a search filter and whether it holds for this program.</summary>
    public class FilterValue
    {
        public string FilterCondition;
        public bool FilterEvaluteValue;

        public FilterValue(string condition, bool value)
        {
            FilterCondition = condition;
            FilterEvaluteValue = value;
        }
    }

    /// <summary>A search filter: the conditions of one kind (edition, service, preference).</summary>
    public class QueryFilter
    {
        public string FilterName;
        public List<FilterValue> FilterValues = new List<FilterValue>();

        public QueryFilter(string filterName)
        {
            FilterName = filterName;
        }
    }

    public class QueryFilterCollection : IEnumerable
    {
        private readonly List<QueryFilter> mFilters = new List<QueryFilter>();

        public void Add(QueryFilter filter)
        {
            mFilters.Add(filter);
        }

        public IEnumerator GetEnumerator()
        {
            return mFilters.GetEnumerator();
        }

        public override string ToString()
        {
            return string.Join("; ", mFilters.Select(f => f.FilterName + ": " + string.Join(", ", f.FilterValues.Select(v => v.FilterCondition + "=" + v.FilterEvaluteValue))));
        }
    }
}
