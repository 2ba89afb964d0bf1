namespace ToDoCenter.ViewModel
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using ToDoCenter.Model;

    public static class ToDoCenterFactory
    {
        /// <summary>
        /// One instance serves every caller, so the entity last chosen by any caller's GetToDo is
        /// the one a later LaunchAddToDo uses.
        /// </summary>
        private static readonly IToDoRequest _toDoRequest = new ToDoRequest();

        public static IToDoRequest GetToDoRequest()
        {
            return _toDoRequest;
        }

        public static ToDoViewModel GetToDoViewModel(IToDoRequest request, IntPtr parent)
        {
            return new ToDoViewModel(request, parent);
        }
    }

    /// <summary>
    /// The host's requests on the to-dos of one name: GetToDo picks the name the following add, edit
    /// or delete works on.
    /// </summary>
    public interface IToDoRequest
    {
        List<ToDoModel> GetToDo(string entityTypeId, int entityId);
        bool DeleteToDo(int entityType, int entityId, int toDoId);
        void LaunchEditToDo(ToDoViewModel viewModel, int toDoId);
        void LaunchAddToDo(ToDoViewModel viewModel);
    }

    internal class ToDoRequest : IToDoRequest
    {
        /// <summary>
        /// Both stay -1 until GetToDo runs, so an add before any GetToDo gives a to-do with type
        /// and id -1.
        /// </summary>
        private int _entityType = -1;
        private int _entityId = -1;

        public List<ToDoModel> GetToDo(string entityTypeId, int entityId)
        {
            // TryParse leaves 0 on failure, so this reset keeps a non-numeric id such as "abc" at
            // -1 instead of matching to-dos of type 0.
            if (!int.TryParse(entityTypeId, out _entityType))
            {
                _entityType = -1;
            }
            _entityId = entityId;
            return ToDoRepository.Instance.ToDos.Where(t => t.EntityType == _entityType && t.EntityID == _entityId).ToList();
        }

        public bool DeleteToDo(int entityType, int entityId, int toDoId)
        {
            // A to-do is removed only if id, type and entity all match; the result is true when at
            // least one was removed.
            return ToDoRepository.Instance.ToDos.RemoveAll(t => t.ToDoID == toDoId && t.EntityType == entityType && t.EntityID == entityId) > 0;
        }

        public void LaunchEditToDo(ToDoViewModel viewModel, int toDoId)
        {
            // An id with no matching to-do launches the dialog with a null CurrentToDo.
            viewModel.Launch(ToDoRepository.Instance.ToDos.FirstOrDefault(t => t.ToDoID == toDoId), false);
        }

        public void LaunchAddToDo(ToDoViewModel viewModel)
        {
            viewModel.Launch(new ToDoModel { EntityType = _entityType, EntityID = _entityId }, true);
        }
    }

    /// <summary>
    /// The to-do dialog's state: the to-do it shows, whether it is a new one, and the host window
    /// that owns the dialog.
    /// </summary>
    public class ToDoViewModel
    {
        public ToDoViewModel(IToDoRequest request, IntPtr parent)
        {
            Request = request;
            Parent = parent;
        }

        public IToDoRequest Request { get; }
        public IntPtr Parent { get; }
        public ToDoModel CurrentToDo { get; private set; }
        public bool IsNewToDo { get; private set; }

        public event EventHandler ToDoLaunched;

        internal void Launch(ToDoModel toDo, bool isNew)
        {
            CurrentToDo = toDo;
            IsNewToDo = isNew;
            // Both properties are set before the event is raised, so handlers already read the new
            // to-do and its add or edit flag.
            ToDoLaunched?.Invoke(this, EventArgs.Empty);
        }
    }
}
