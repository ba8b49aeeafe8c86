/*
 * Pairs a browser's display name and executable path with an Open command that starts that
 * executable with a URL.
 */
using System.Windows.Input;
using jQueryPad.Infrastructure;

namespace jQueryPad.Services.BrowerSupport
{
	public class Browser
	{
		public Browser(string name, string path)
		{
			Name = name;
			Path = path;
			Open = new RelayCommand<string>(Launch);
		}

		private void Launch(string url)
		{
			System.Diagnostics.Process.Start(Path, "\"" + url + "\"");
		}

		public string Name { get; set; }
		public string Path { get; set; }
		public ICommand Open { get; set; }
	}
}
