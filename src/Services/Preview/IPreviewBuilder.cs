/*
 * Describes a renderer that turns HTML and script text into a page on disk and returns that page's
 * URI.
 */
using System;

namespace jQueryPad.Services.Preview
{
	public interface IPreviewBuilder
	{
		string JQueryPath { get; set; }
		string OutputPath { get; set; }
		Uri Render(string html, string javascript);
	}
}
