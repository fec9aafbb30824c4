using System.Windows;
using Telerik.Windows.Controls;

namespace Jury.WPF.Views
{
	public partial class ReportExport : Window
	{
		// Constructors
		public ReportExport()
		{
			// Required to initialize variables
			this.InitializeComponent();
		}

	}
}
