/*
 * Adds an attached Source property that XAML can bind, and pushes each new Uri value into a
 * WebBrowser's own Source, which is a plain property and cannot be a binding target.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace jQueryPad.Behaviors
{
	public static class WebBrowserBehaviors
	{
		public static readonly DependencyProperty SourceProperty = DependencyProperty.RegisterAttached("Source", typeof (Uri), typeof (WebBrowserBehaviors), new UIPropertyMetadata(null, SourceSet));
		
		public static Uri GetSource(DependencyObject obj)
		{
			return (Uri) obj.GetValue(SourceProperty);
		}
		
		public static void SetSource(DependencyObject obj, Uri value)
		{
			obj.SetValue(SourceProperty, value);
		}
		
		private static void SourceSet(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			// The cast throws if the property is attached to anything other than a WebBrowser.
			var browser = (WebBrowser) d;
			browser.Source = (Uri) e.NewValue;
		}
	}
}
