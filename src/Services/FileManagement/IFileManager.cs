/*
 * Abstracts saving the current preview, which is given as a file URI, so the view model shows no
 * dialogs itself.
 */
using System;

namespace jQueryPad.Services.FileManagement
{
	public interface IFileManager
	{
		void Save(Uri current);
	}
}
