/*
 * Lets a caller obtain a Windows Forms DialogResult from an implementer.
 */
using System.Windows.Forms;

internal interface IDialogResultSource
{
	DialogResult GetDialogResult();
}
