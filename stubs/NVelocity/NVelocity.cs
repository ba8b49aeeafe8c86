// Small working replacement for the NVelocity template engine, written from jQueryPad's calls
// alone: it reads a template file and replaces its references ($Name, ${Name}, $!Name, $!{Name})
// with the context's values. Nothing else of Velocity.
using System.Collections;
using System.IO;
using System.Text.RegularExpressions;
using Commons.Collections;
using NVelocity.Context;

namespace Commons.Collections
{
	public class ExtendedProperties
		: Hashtable
	{
	}
}

namespace NVelocity.Context
{
	public interface IContext
	{
		object Get(string key);
	}
}

namespace NVelocity
{
	public class VelocityContext
		: IContext
	{
		private readonly Hashtable _values;

		public VelocityContext(Hashtable values)
		{
			_values = values;
		}

		public object Get(string key)
		{
			return _values[key];
		}
	}

	public class Template
	{
		private static readonly Regex Reference = new Regex(@"\$(!?)(?:\{([A-Za-z][\w-]*)\}|([A-Za-z][\w-]*))");
		private readonly string _text;

		internal Template(string text)
		{
			_text = text;
		}

		/// <summary>
		/// One pass over the template, so text that a value brings in is not read for references.
		/// A reference with no value stays as written; a quiet one ($!) becomes empty.
		/// </summary>
		public void Merge(IContext context, TextWriter writer)
		{
			writer.Write(Reference.Replace(_text, match =>
			{
				object value = context.Get(match.Groups[2].Success ? match.Groups[2].Value : match.Groups[3].Value);
				if (value != null)
					return value.ToString();
				return match.Groups[1].Value == "!" ? "" : match.Value;
			}));
		}
	}
}

namespace NVelocity.App
{
	public class VelocityEngine
	{
		/// <summary>
		/// Only the defaults are known: templates are read relative to the current folder.
		/// </summary>
		public void Init(ExtendedProperties properties)
		{
		}

		/// <summary>
		/// A missing file throws.
		/// </summary>
		public Template GetTemplate(string name)
		{
			return new Template(File.ReadAllText(name));
		}
	}
}
