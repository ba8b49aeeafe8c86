// Stand-in for the AqiStar editor control: WPF's own TextBox, taking returns and tabs as a code
// editor does, with only the members that jQueryPad calls.
using System;
using System.Windows.Controls;

namespace AqiStar
{
	public class TextBox
		: System.Windows.Controls.TextBox
	{
		public TextBox()
		{
			AcceptsReturn = true;
			AcceptsTab = true;
		}

		/// <summary>
		/// Kept as given; this stand-in checks no key.
		/// </summary>
		public static string LicenseKey { get; set; }

		/// <summary>
		/// Raised on every change of text.
		/// </summary>
		public new event EventHandler<TextChangeEventArgs> TextChanged;

		protected override void OnTextChanged(TextChangedEventArgs e)
		{
			base.OnTextChanged(e);
			var handlers = TextChanged;
			if (handlers != null)
			{
				handlers(this, new TextChangeEventArgs());
			}
		}
	}

	public class TextChangeEventArgs
		: EventArgs
	{
	}
}
