/*
 * Finds installed browsers by reading the subkey names under the machine-wide App Paths registry
 * key. It matches each name case-insensitively against three prefixes and yields a Browser whose
 * path is that subkey's default value. Because the method is an iterator, the registry is read
 * only while the caller enumerates, and the key is disposed when enumeration ends.
 */
using System;
using System.Collections.Generic;
using Microsoft.Win32;

namespace jQueryPad.Services.BrowerSupport
{
	public class BrowserDetector : IBrowserDetector
	{
		public IEnumerable<Browser> GetBrowsers()
		{
			using (RegistryKey appPathsKey = Registry.LocalMachine.OpenSubKey("Software\\Microsoft\\Windows\\CurrentVersion\\App Paths"))
			{
				foreach (string subKeyName in appPathsKey.GetSubKeyNames())
				{
					if (subKeyName.StartsWith("Firefox", StringComparison.InvariantCultureIgnoreCase))
						yield return new Browser("Firefox", Registry.GetValue(appPathsKey.Name + "\\" + subKeyName, "", null).ToString());
					if (subKeyName.StartsWith("IExplor", StringComparison.InvariantCultureIgnoreCase))
						yield return new Browser("Internet Explorer", Registry.GetValue(appPathsKey.Name + "\\" + subKeyName, "", null).ToString());
					if (subKeyName.StartsWith("chrome", StringComparison.InvariantCultureIgnoreCase))
						yield return new Browser("Chrome", Registry.GetValue(appPathsKey.Name + "\\" + subKeyName, "", null).ToString());
				}
			}
		}
	}
}
