/*
 * Holds the label and the command for one context menu entry, so a view can bind to it.
 */
using System.Windows.Input;

namespace Jury.WPF.Utility
{
	public class ContextMenuVM
	{
		public string Displayname { get; set; }
		public ICommand MyContextMenuCommand { get; set; }
	}
}
