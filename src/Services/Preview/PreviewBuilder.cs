/*
 * Renders preview pages with an NVelocity template that is loaded once in the constructor. Each
 * Render call creates a new folder named by a GUID under OutputPath and copies the jQuery file
 * from JQueryPath into it. It then merges the HTML, the script and the copied file's URI into the
 * template, writes the result as Page.html and returns that page's URI. JQueryPath and OutputPath
 * must be set before the first Render.
 */
using System;
using System.Collections;
using System.IO;
using Commons.Collections;
using jQueryPad.Utils;
using NVelocity;
using NVelocity.App;
using NVelocity.Context;

namespace jQueryPad.Services.Preview
{
	public class PreviewBuilder : IPreviewBuilder
	{
		private readonly Template _template;
		private readonly string _templatePath;

		public PreviewBuilder(string templatePath)
		{
			_templatePath = templatePath;

			var velocityEngine = new VelocityEngine();
			velocityEngine.Init(new ExtendedProperties());

			// The template is parsed once here, so later edits to the template file are not seen
			// by this instance.
			_template = velocityEngine.GetTemplate(_templatePath);
		}

		public string JQueryPath { get; set; }

		public string OutputPath { get; set; }

		public Uri Render(string html, string javascript)
		{
			// A fresh GUID folder for each render means an earlier preview is never overwritten,
			// so each render yields a path like OutputPath\<guid>\Page.html.
			string sandboxDirectoryPath = Path.Combine(OutputPath, Guid.NewGuid().ToString());
			string jqueryPath = Path.Combine(sandboxDirectoryPath, "Jquery.js");

			Directory.CreateDirectory(sandboxDirectoryPath);
			// The copy does not allow overwriting, which cannot conflict here because the folder
			// was just created.
			File.Copy(JQueryPath, jqueryPath);

			var properties = new Hashtable();
			properties["JQueryFile"] = UriHelper.UriFromLocalPath(jqueryPath);
			properties["HtmlBody"] = html;
			properties["JavaScriptBody"] = javascript;

			var context = new VelocityContext(properties);

			var stringWriter = new StringWriter();
			_template.Merge(context, stringWriter);

			string pagePath = Path.Combine(sandboxDirectoryPath, "Page.html");
			File.WriteAllText(pagePath, stringWriter.ToString());

			return UriHelper.UriFromLocalPath(pagePath);
		}
	}
}
