/*
 * Saves a rendered preview by asking the user for a target file, copying the page that the given
 * file URI points to, and confirming success in a message box.
 */
using System.IO;
using System.Windows;
using jQueryPad.Utils;
using Microsoft.Win32;

namespace jQueryPad.Services.FileManagement
{
	public class FileManager : IFileManager
	{
		public void Save(System.Uri current)
		{
			var dialog = new SaveFileDialog();
			dialog.AddExtension = true;
			dialog.Filter = "HTML files (*.htm, *.html)|*.html;*.htm|All files (*.*)|*.*";
			dialog.DefaultExt = ".html";
			var dialogResult = dialog.ShowDialog(Application.Current.MainWindow);
			// ShowDialog returns a nullable bool, and both false and null, from cancelling or
			// closing the dialog, end the save without copying.
			if (!(dialogResult ?? false))
				return;

			// Overwrite is true, so picking an existing file replaces it instead of throwing.
			File.Copy(UriHelper.LocalPathFromUri(current), dialog.FileName, true);

			MessageBox.Show("The file was saved successfully.", "jQueryPad", MessageBoxButton.OK, MessageBoxImage.Information);
		}
	}
}
