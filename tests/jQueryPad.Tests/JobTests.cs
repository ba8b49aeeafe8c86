/*
 * Builds the editor view model much as the program's startup does, runs its Refresh, Save and
 * browser commands, and checks the files and addresses they produce. Each test gets its own
 * instance, so each has its own output folder under the temp path. The constructor registers fake
 * browsers in the registry before any view model is made. ReadPage maps a page address back to the
 * folder under that output path that holds it.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using jQueryPad.Properties;
using jQueryPad.Services.BrowerSupport;
using jQueryPad.Services.FileManagement;
using jQueryPad.Services.Preview;
using jQueryPad.Views;
using Microsoft.Win32;
using Xunit;

namespace jQueryPad.Tests
{
	/// <summary>
	/// Builds the program's classes as App.OnStartup does. The test command points Mono's registry
	/// at a fresh folder, where these tests write the App Paths keys.
	/// </summary>
	public class JobTests
	{
		/// <summary>
		/// The $HtmlBody reference is left in on purpose: the checks below only look for this text
		/// unchanged in the rendered page.
		/// </summary>
		private const string Html = "<p id=\"text\">$HtmlBody</p>";
		private const string JavaScript = "$(\"#text\").text(\"hello\");";
		/// <summary>
		/// A new GUID per test instance, so pages from one test never mix with another's, and every
		/// folder found under it came from this test.
		/// </summary>
		private readonly string _outputPath = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());

		public JobTests()
		{
			RegistryKey appPaths = Registry.LocalMachine.CreateSubKey("Software\\Microsoft\\Windows\\CurrentVersion\\App Paths");
			// Every entry points at touch, so opening a "browser" just creates a file whose name
			// is the address it was given.
			appPaths.CreateSubKey("firefox.exe").SetValue("", "/usr/bin/touch");
			appPaths.CreateSubKey("chrome.exe").SetValue("", "/usr/bin/touch");
			appPaths.CreateSubKey("notepad.exe").SetValue("", "/usr/bin/touch");
		}

		private EditorViewModel Start(IFileManager fileManager)
		{
			// A missing template makes this constructor throw, as StartFailsOnAMissingTemplate
			// shows.
			IPreviewBuilder previewBuilder = new PreviewBuilder(Settings.Default.Template);
			previewBuilder.JQueryPath = Path.GetFullPath(Settings.Default.JQueryPath);
			previewBuilder.OutputPath = _outputPath;
			var viewModel = new EditorViewModel(previewBuilder, fileManager, new BrowserDetector());
			viewModel.Html = Html;
			viewModel.JavaScript = JavaScript;
			return viewModel;
		}

		private string ReadPage(Uri source)
		{
			// Single throws unless exactly one folder name matches, so a second page rendered into
			// the same folder's name would fail the test.
			string folder = Directory.GetDirectories(_outputPath).Single(d => source.ToString().EndsWith(Path.GetFileName(d) + "/Page.html"));
			return File.ReadAllText(Path.Combine(folder, "Page.html"));
		}

		[Fact]
		public void RefreshRendersThePageIntoAFreshFolder()
		{
			EditorViewModel viewModel = Start(new FileManager());
			string announced = null;
			viewModel.PropertyChanged += (sender, e) => announced = e.PropertyName;

			viewModel.Refresh.Execute(null);

			// Only the last raised name is kept, so this checks that CurrentSource is announced
			// after any other change.
			Assert.Equal("CurrentSource", announced);
			Uri first = viewModel.CurrentSource;
			string page = ReadPage(first);
			Assert.Contains(Html, page);
			Assert.Contains(JavaScript, page);
			Assert.Contains("src=\"" + new Uri(first, "Jquery.js") + "\"", page);
			// Two files: the page and, judging by the src check above, the jQuery copy next to it.
			Assert.Equal(2, Directory.GetFiles(Directory.GetDirectories(_outputPath).Single()).Length);

			viewModel.Html = "<p>changed</p>";
			viewModel.Refresh.Execute(null);

			Assert.NotEqual(first, viewModel.CurrentSource);
			Assert.Equal(2, Directory.GetDirectories(_outputPath).Length);
			// The first page stays on disk unchanged after the second Refresh.
			Assert.Equal(page, ReadPage(first));
			Assert.Contains("<p>changed</p>", ReadPage(viewModel.CurrentSource));
		}

		private class RecordingFileManager : IFileManager
		{
			public Uri Saved;

			public void Save(Uri current)
			{
				Saved = current;
			}
		}

		[Fact]
		public void SaveRendersTheEditorTextFirstAndHandsOnItsPage()
		{
			var fileManager = new RecordingFileManager();
			EditorViewModel viewModel = Start(fileManager);
			viewModel.Refresh.Execute(null);
			viewModel.Html = "<p>not rendered yet</p>";

			viewModel.Save.Execute(null);

			// Save renders the new, not yet rendered HTML first, then passes that fresh address
			// on.
			Assert.Equal(viewModel.CurrentSource, fileManager.Saved);
			Assert.Contains("<p>not rendered yet</p>", ReadPage(fileManager.Saved));
		}

		[Fact]
		public void BrowserButtonsOpenTheAddressInTheirBrowsers()
		{
			EditorViewModel viewModel = Start(new FileManager());

			// notepad.exe is registered too, yet only Chrome and Firefox are listed.
			Assert.Equal(new[] { "Chrome", "Firefox" }, viewModel.Browsers.Select(b => b.Name).OrderBy(n => n));

			// The browsers here are touch, so the address becomes a file of that name.
			string address = Path.Combine(_outputPath, "an address");
			// No Refresh ran here, so the output folder may not exist yet, and touch could not
			// create a file inside a missing folder.
			Directory.CreateDirectory(_outputPath);
			viewModel.Browsers.First().Open.Execute(address);
			// The browser runs as its own process, so this waits up to about ten seconds (100
			// checks, 100 ms apart).
			for (int i = 0; i < 100 && !File.Exists(address); i++)
				Thread.Sleep(100);
			Assert.True(File.Exists(address));
		}

		[Fact]
		public void StartFailsOnAMissingTemplate()
		{
			// ThrowsAny also accepts subclasses of IOException; since the output folder was never
			// created, the error may be about the missing folder as well as the file.
			Assert.ThrowsAny<IOException>(() => new PreviewBuilder(Path.Combine(_outputPath, "Missing.vm")));
		}
	}
}
