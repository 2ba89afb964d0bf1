using System.Windows.Forms;

namespace PelbeTec
{
    /// <summary>
    /// Date input of the transaction panes, showing dates the way the register does.
    /// </summary>
    public class DatePickerQB : DateTimePicker
    {
        public DatePickerQB()
        {
            Format = DateTimePickerFormat.Short;
        }
    }
}
