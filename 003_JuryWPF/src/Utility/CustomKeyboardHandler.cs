/*
 * Keyboard command provider for a Telerik grid. For each key it takes the grid's default commands,
 * returns none for Return and Tab, and leaves every other key unchanged.
 */
using System.Collections.Generic;
using System.Linq;
using Telerik.Windows.Controls.GridView;
using System.Windows.Input;
using Telerik.Windows.Controls;
using System.Collections;

namespace Jury.WPF.Utility
{
	//Implementing grid level key handling
	//Disable enter and tab keys
	public class CustomKeyboardHandler : DefaultKeyboardCommandProvider
	{
		private GridViewDataControl parentGrid;

		public CustomKeyboardHandler(GridViewDataControl grid) : base(grid)
		{
			 this.parentGrid = grid;
		}

		public override IEnumerable<ICommand> ProvideCommandsForKey(Key key)
		{
			// ToList copies the base commands into a list that can be cleared, so Return or Tab
			// yields an empty sequence instead of the default commands.
			var commands = base.ProvideCommandsForKey(key).ToList();

			if (key == Key.Return)
			{
				commands.Clear();
			}
			if (key == Key.Tab)
			{
				commands.Clear();
			}
			return commands;
		}
	}
}
