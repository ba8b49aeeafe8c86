using System;
using System.Collections.Generic;
using Microsoft.Win32;

namespace jQueryPad.Services.BrowerSupport
{
	public class BrowserDetector : IBrowserDetector
	{
		/// <summary>
		/// Lazy, so the registry is read only when the result is enumerated. Subkey names match by
		/// case-insensitive prefix, and each subkey's unnamed default value holds the executable
		/// path.
		/// </summary>
		public IEnumerable<Browser> GetBrowsers()
		{
			using (RegistryKey appPathsKey = Registry.LocalMachine.OpenSubKey("Software\\Microsoft\\Windows\\CurrentVersion\\App Paths"))
			{
				string[] paths = appPathsKey.GetSubKeyNames();

				foreach (string path in paths)
				{
					if (path.StartsWith("Firefox", StringComparison.InvariantCultureIgnoreCase))
						yield return new Browser("Firefox", Registry.GetValue(appPathsKey.Name + "\\" + path, "", null).ToString());
					if (path.StartsWith("IExplor", StringComparison.InvariantCultureIgnoreCase))
						yield return new Browser("Internet Explorer", Registry.GetValue(appPathsKey.Name + "\\" + path, "", null).ToString());
					if (path.StartsWith("chrome", StringComparison.InvariantCultureIgnoreCase))
						yield return new Browser("Chrome", Registry.GetValue(appPathsKey.Name + "\\" + path, "", null).ToString());
				}
			}
		}
	}
}
