/*
 * Holds a message box answer and a text value in public mutable fields.
 */
using System.Windows;
using System.Resources;

public sealed class DialogState
{
	public DialogState() { }
	public MessageBoxResult Answer;
	public string Text;
}
