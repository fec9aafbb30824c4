using System.Windows;
using Telerik.Windows.Controls;

namespace Jury.WPF.Views
{
	public partial class QuestionnaireExport : Window
	{
		// Constructors
		public QuestionnaireExport()
		{
			// Required to initialize variables
			this.InitializeComponent();
		}

	}
}
