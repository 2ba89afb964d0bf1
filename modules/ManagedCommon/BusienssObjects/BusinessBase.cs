namespace ManagedCommon.BusienssObjects
{
    using System.ComponentModel;

    /// <summary>
    /// Base of the business objects that views bind to: raises PropertyChanged for each name given.
    /// </summary>
    public abstract class BusinessBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected void NotifyPropertyChanged(params string[] propertyNames)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler == null)
            {
                return;
            }
            foreach (string propertyName in propertyNames)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
