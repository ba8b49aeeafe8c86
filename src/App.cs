/*
 * Builds the application's objects at startup: a preview builder configured from settings with a
 * jQuery source path and an output folder under the user's local application data, a file manager
 * and a browser detector are passed into the editor view model. The view model is seeded with
 * default HTML and script, then handed to the main editor window and shown.
 */
using System;
using AqiStar;

using jQueryPad.Services.BrowerSupport;
using jQueryPad.Services.FileManagement;
using jQueryPad.Services.Preview;
using jQueryPad.Views;
using System.Windows;
using System.IO;
using jQueryPad.Properties;

namespace jQueryPad
{
	/// <summary>
	/// Interaction logic for App.xaml
	/// </summary>
	public partial class App 
        : Application
	{
		protected override void OnStartup(StartupEventArgs e)
		{
			base.OnStartup(e);

			AqiStar.TextBox.LicenseKey = "YOUR-AQISTAR-LICENSE-KEY";

			IPreviewBuilder previewBuilder = new PreviewBuilder(Settings.Default.Template);
			// The relative setting is resolved once here against the working directory at startup,
			// so later changes of working directory do not move the file each render copies.
			previewBuilder.JQueryPath = Path.GetFullPath(Settings.Default.JQueryPath);
			previewBuilder.OutputPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "jQueryPad");

			var fileManager = new FileManager();

			var browserDetector = new BrowserDetector();

			var viewModel = new EditorViewModel(previewBuilder, fileManager, browserDetector);
			// These are set before the window is built because the window copies them into its
			// text boxes in its constructor.
			viewModel.Html = Settings.Default.DefaultHtml;
			viewModel.JavaScript = Settings.Default.DefaultJavascript;

			var window = new EditorWindow(viewModel);

			MainWindow = window;
			MainWindow.Show();
		}
	}
}
