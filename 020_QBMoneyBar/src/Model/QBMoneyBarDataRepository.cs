using System;
using System.Collections.Generic;

namespace QBMoneyBar.Model
{
    /// <summary>
    /// A customer of the company file: full name and record number.
    /// </summary>
    public class QBAllCustomerNameEntity
    {
        public string CustomerFullName { get; set; }
        public int RecNum { get; set; }
    }

    /// <summary>
    /// The money bar's data from the host: its window and the company file's customers.
    /// </summary>
    public class QBMoneyBarDataRepository
    {
        private static readonly QBMoneyBarDataRepository _instance = new QBMoneyBarDataRepository();

        private QBMoneyBarDataRepository()
        {
            QBAllCustomerNameEntityList = new List<QBAllCustomerNameEntity>();
        }

        public static QBMoneyBarDataRepository Instance
        {
            get { return _instance; }
        }

        public IntPtr QBParent { get; set; }

        public List<QBAllCustomerNameEntity> QBAllCustomerNameEntityList { get; private set; }
    }
}
