/*
 * Holds one record to add as plain data: a table name, field/value pairs, an optional foreign key
 * and child records of the same type, forming a tree.
 */
using System.Collections.Generic;

namespace OnlineBackup.Utilities
{
    public class SolreTecAddRecord
    {
        private string tableName;

        /// <summary>
        /// A list of pairs, not a dictionary, so field order is kept and duplicate names are not
        /// rejected.
        /// </summary>
        private List<KeyValuePair<string, string>> fieldValueList;

		private string foreignKey;

        /// <summary>
        /// Neither constructor sets this, so it stays null until assigned.
        /// </summary>
        private List<SolreTecAddRecord> children;

        public string TableName
        {
            get
            {
                return tableName;
            }
            set
            {
                tableName = value;
            }
        }

        public List<KeyValuePair<string, string>> FieldValueList
        {
            get
            {
                return fieldValueList;
            }
            set
            {
                fieldValueList = value;
            }
        }

        public string ForeignKey
        {
            get
            {
                return foreignKey;
            }
            set
            {
                foreignKey = value;
            }
        }

        public List<SolreTecAddRecord> Children
        {
            get
            {
                return children;
            }
            set
            {
                children = value;
            }
        }

        /// <summary>
        /// Passes string.Empty, so the foreign key is empty rather than null.
        /// </summary>
        public SolreTecAddRecord(string tableName, List<KeyValuePair<string, string>> fieldValueList)
            : this(tableName, fieldValueList, string.Empty)
        {
        }

        public SolreTecAddRecord(string tableName, List<KeyValuePair<string, string>> fieldValueList, string foreignKey)
        {
            TableName = tableName;
            FieldValueList = fieldValueList;
            ForeignKey = foreignKey;
        }
    }
}
