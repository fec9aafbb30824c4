using System.Windows;
using Telerik.Windows.Controls;

namespace Jury.WPF.Views
{
	public partial class QuestionnaireImport : Window
	{
		// Constructors
		public QuestionnaireImport()
		{
			// Required to initialize variables
			this.InitializeComponent();
		}

	}
}
