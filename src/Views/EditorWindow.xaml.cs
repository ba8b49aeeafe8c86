/*
 * Hosts the editor. It binds to the view model, copies the initial HTML and script into two text
 * boxes, and writes both texts back to the view model whenever either box changes. Key handling
 * adds F5 to run the Refresh command and Ctrl+Tab to move focus between the two boxes.
 */
using System.Windows;
using System.Windows.Input;

namespace jQueryPad.Views
{
	/// <summary>
	/// Interaction logic for EditorWindow.xaml
	/// </summary>
	public partial class EditorWindow : Window
	{
		private readonly EditorViewModel _viewModel;

		public EditorWindow(EditorViewModel viewModel)
		{
			_viewModel = viewModel;

			InitializeComponent();
			DataContext = viewModel;

			// Initial text is set before the TextChanged handlers are attached, so loading it does
			// not call SyncTextBoxes.
			HtmlTextBox.Text = _viewModel.Html;
			JavaScriptTextBox.Text = _viewModel.JavaScript;

			HtmlTextBox.TextChanged += SyncTextBoxes;
			JavaScriptTextBox.TextChanged += SyncTextBoxes;
			
			HtmlTextBox.Focus();
		}

		private void SyncTextBoxes(object sender, AqiStar.TextChangeEventArgs e)
		{
			// Both texts are copied whichever box changed, so one handler keeps the view model in
			// step with both boxes.
			_viewModel.Html = HtmlTextBox.Text;
			_viewModel.JavaScript = JavaScriptTextBox.Text;
		}

		private void WindowPreviewKeyDown(object sender, KeyEventArgs e)
		{
			if (e.Key == Key.F5)
			{
				// Null is passed because the Refresh command is parameterless and ignores its
				// argument.
				_viewModel.Refresh.Execute(null);
			}

			if (e.Key == Key.Tab && (e.KeyboardDevice.Modifiers & ModifierKeys.Control) == ModifierKeys.Control)
			{
				// If neither box has keyboard focus, focus goes to the HTML box.
				if (HtmlTextBox.IsKeyboardFocused)
					JavaScriptTextBox.Focus();
				else
					HtmlTextBox.Focus();

				// Marking the key handled stops the Tab from also moving focus to the next
				// control.
				e.Handled = true;
			}
		}

		private void OpenTemplatesDirectory(object sender, RoutedEventArgs e)
		{
			_viewModel.OpenTemplateDirectory();
		}
	}
}
