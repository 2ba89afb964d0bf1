namespace EasySaver.ViewModel
{
    using System;

    /// <summary>
    /// One panel's data: the address its widget posts to and the configuration it shows.
    /// </summary>
    public class EasySaverViewModel
    {
        private HTMLWidgetConfiguration _data;

        public string PostURL { get; set; }

        public HTMLWidgetConfiguration Data
        {
            get { return _data; }
            set
            {
                _data = value;
                DataChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public event EventHandler DataChanged;
    }
}
