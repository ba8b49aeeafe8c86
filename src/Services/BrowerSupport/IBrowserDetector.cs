/*
 * Abstracts browser discovery so the view model receives its browsers through its constructor.
 */
using System.Collections.Generic;

namespace jQueryPad.Services.BrowerSupport
{
	public interface IBrowserDetector
	{
		IEnumerable<Browser> GetBrowsers();
	}
}
