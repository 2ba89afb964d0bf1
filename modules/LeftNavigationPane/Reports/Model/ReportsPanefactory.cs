/*
 * The reports pane's favorite reports live in one shared QBFavoriteReportsOperations. Add appends
 * them in arrival order without checking for a repeated ReportId, and RemoveAll empties the list,
 * as the pane builder's cleanup does.
 */
namespace LeftNavigationPane.Reports.Model
{
    using System.Collections.Generic;

    /// <summary>
    /// One favorite report of the reports pane, memorized, standard or industry.
    /// </summary>
    public class ReportItem
    {
        public string ReportId { get; set; }
        public string Title { get; set; }
        /// <summary>
        /// The three flags are separate properties, and nothing here stops more than one of them
        /// from being set.
        /// </summary>
        public bool IsMemorized { get; set; }
        public bool IsStandard { get; set; }
        public bool IsIndustry { get; set; }
    }

    public static class ReportsPanefactory
    {
        private static readonly QBFavoriteReportsOperations _operations = new QBFavoriteReportsOperations();

        public static QBFavoriteReportsOperations GetQBFavoriteReportsOperations()
        {
            return _operations;
        }
    }

    public class QBFavoriteReportsOperations
    {
        public List<ReportItem> Reports { get; } = new List<ReportItem>();

        public void Add(ReportItem report)
        {
            Reports.Add(report);
        }

        public void RemoveAll()
        {
            Reports.Clear();
        }
    }
}
