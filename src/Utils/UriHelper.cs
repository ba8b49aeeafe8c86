using System;

namespace jQueryPad.Utils
{
	public static class UriHelper
	{
		public static Uri UriFromLocalPath(string localPath)
		{
			return new Uri("file:///" + localPath.Replace("\\", "/"));
		}

		public static string LocalPathFromUri(Uri uri)
		{
			return uri.LocalPath;
		}
	}
}
