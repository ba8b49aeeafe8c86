/*
 * Holds the editor's HTML and script text, the detected browsers and the URI of the latest
 * preview. Refresh renders the current text through the preview builder and publishes the result
 * as CurrentSource, which raises PropertyChanged. Save renders first and then hands that fresh URI
 * to the file manager. Html and JavaScript raise no change notification, so the window pushes text
 * into them from its own event handlers.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Windows.Input;
using jQueryPad.Infrastructure;
using jQueryPad.Services.BrowerSupport;
using System.Collections.Generic;
using jQueryPad.Services.FileManagement;
using jQueryPad.Services.Preview;

namespace jQueryPad.Views
{
	public class EditorViewModel
		: INotifyPropertyChanged
	{
		private readonly ObservableCollection<Browser> _browsers = new ObservableCollection<Browser>();
		private readonly IPreviewBuilder _previewBuilder;
		private readonly IFileManager _fileManager;
		private readonly IBrowserDetector _browserDetector;
		private Uri _currentSource;

		public EditorViewModel(IPreviewBuilder previewBuilder, IFileManager fileManager, IBrowserDetector browserDetector)
		{
			_previewBuilder = previewBuilder;
			_fileManager = fileManager;
			_browserDetector = browserDetector;

			Refresh = new RelayCommand(RebuildPreview);
			Save = new RelayCommand(SaveCurrentFile);

			// Browsers are detected only once, during construction.
			foreach (Browser browser in _browserDetector.GetBrowsers())
			{
				_browsers.Add(browser);
			}
		}

		public event PropertyChangedEventHandler PropertyChanged;

		public IEnumerable<Browser> Browsers
		{
			get
			{
				return _browsers;
			}
		}

		public ICommand Refresh { get; private set; }

		public ICommand Save { get; private set; }

		public string JavaScript { get; set; }

		public string Html { get; set; }

		public Uri CurrentSource
		{
			get
			{
				return _currentSource;
			}
			private set
			{
				_currentSource = value;
				// Only this property raises PropertyChanged, which lets a bound preview follow
				// each render.
				OnPropertyChanged(new PropertyChangedEventArgs("CurrentSource"));
			}
		}

		public void OpenTemplateDirectory()
		{
			// Templates are looked up beside the executing assembly, not in the working directory.
			var templateDirectory = Assembly.GetExecutingAssembly().Location;
			templateDirectory = Path.GetDirectoryName(templateDirectory);
			templateDirectory = Path.Combine(templateDirectory, "Templates");

			// The folder is started through the shell, which opens it in a folder window, and the
			// quotes keep a path with spaces intact.
			Process.Start(string.Format("\"{0}\"", templateDirectory));
		}

		private void RebuildPreview()
		{
			var uri = _previewBuilder.Render(Html, JavaScript);
			CurrentSource = uri;
		}

		private void SaveCurrentFile()
		{
			// Rendering first makes the saved file match the current text even if Refresh was
			// never run, so each save also creates a new preview folder and updates the shown
			// preview.
			RebuildPreview();
			_fileManager.Save(CurrentSource);
		}

		private void OnPropertyChanged(PropertyChangedEventArgs e)
		{
			var handlers = PropertyChanged;
			if (handlers != null)
			{
				handlers(this, e);
			}
		}
	}
}
