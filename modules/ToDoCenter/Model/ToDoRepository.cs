namespace ToDoCenter.Model
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// One to-do, attached to a customer, vendor, employee or lead (EntityType, EntityID).
    /// </summary>
    public class ToDoModel
    {
        public int ToDoID { get; set; }
        public int EntityType { get; set; }
        public int EntityID { get; set; }
        public string Note { get; set; }
    }

    /// <summary>
    /// A name of the company file that to-dos can be attached to; a lead becomes "converted" once it
    /// is a customer.
    /// </summary>
    public class QbEntity
    {
        public int RecNum { get; set; }
        public string QbEntityName { get; set; }
        public bool IsConverted { get; set; }
    }

    /// <summary>
    /// The to-dos of the open company file, kept up to date by the host's edit notifications.
    /// </summary>
    public class ToDoRepository
    {
        private static readonly ToDoRepository _instance = new ToDoRepository();

        public static ToDoRepository Instance
        {
            get { return _instance; }
        }

        public string DbConnectionString { get; set; }

        public bool IsCompanyFileOpen { get; private set; }

        public List<ToDoModel> ToDos { get; } = new List<ToDoModel>();

        public event EventHandler ToDosChanged;

        public void CoFileOpened()
        {
            IsCompanyFileOpen = true;
        }

        public static void CoFileClosed()
        {
            _instance.IsCompanyFileOpen = false;
            _instance.ToDos.Clear();
        }

        /// <summary>
        /// A to-do was saved (added or changed) or deleted in the host; the repository follows.
        /// </summary>
        public void HandleEdListNotification(ToDoModel toDo, bool isDeleted)
        {
            ToDos.RemoveAll(t => t.ToDoID == toDo.ToDoID);
            if (!isDeleted)
            {
                ToDos.Add(toDo);
            }
            ToDosChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
