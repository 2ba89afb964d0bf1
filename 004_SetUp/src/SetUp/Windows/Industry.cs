/*
 * Holds one industry's name, sub-industry flag, chart-of-accounts name and type as strings fixed
 * at construction and exposed read-only. ToString returns only the name, so anything that shows
 * the object through ToString displays the industry name.
 */
using System;
using System.Windows.Controls;

namespace SetUp.Windows
{
    public class Industry
    {
        string industryName;
        /// <summary>
        /// Kept as text, not a bool; the value passed in is stored and returned unchanged.
        /// </summary>
        string isSubIndustry;
        string chartAcName;
        string indType;

        public Industry(string indName, string isSubInd, string chartAccName, string indtype)
        {
            industryName = indName;
            isSubIndustry = isSubInd;
            chartAcName = chartAccName;
            indType = indtype;
        }

        public string IndustryName
        {
            get { return this.industryName; }
        }

        public string IsSubIndustry
        {
            get { return this.isSubIndustry; }
        }

        public string ChartAcName
        {
            get { return this.chartAcName; }
        }

        public string Type
        {
            get { return this.indType; }
        }

        /// <summary>
        /// Over riding the ToString menthod of Object.
        /// </summary>
        public override string ToString()
        {
            return industryName;
        }

    }
}
