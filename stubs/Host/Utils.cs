// Stand-in for the client's common utilities: logging (Microsoft.Extensions.Logging), string and
// collection helpers, display formats, binding converters and JSON files (Newtonsoft.Json).
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;

namespace PELDEBEX.Utils.Common
{
	// Progress of a long server request (the reports pass none).
	public class AsyncRequestProgress
	{
	}

	public static class AppLogger
	{
		private static readonly Lazy<ILoggerFactory> s_factory = new Lazy<ILoggerFactory>(
			() => LoggerFactory.Create(b => b.AddSimpleConsole(o => o.SingleLine = true).SetMinimumLevel(LogLevel.Information)));

		public static ILogger CreateLogger(Type type)
		{
			return s_factory.Value.CreateLogger(type?.FullName ?? "Client");
		}
	}

	public static class StringUtils
	{
		public static bool EqualsInvariant(this string text, string other)
		{
			return string.Equals(text, other, StringComparison.InvariantCultureIgnoreCase);
		}

		public static string Truncate(this string text, int maxLength)
		{
			return text == null || text.Length <= maxLength ? text : text.Substring(0, maxLength);
		}
	}

	public static class CollectionUtils
	{
		public static void AddRange<T>(this ICollection<T> collection, IEnumerable<T> items)
		{
			foreach (var item in items)
			{
				collection.Add(item);
			}
		}
	}

	public static class Format
	{
		// The user's date and time display format (short date and short time of the culture).
		public static string GetDateTimeFormat()
		{
			var format = CultureInfo.CurrentCulture.DateTimeFormat;
			return format.ShortDatePattern + " " + format.ShortTimePattern;
		}

		// The value's Description attribute text, else its name (each flag of a combination).
		public static string GetDescription(Enum value)
		{
			var names = value.ToString().Split(new[] { ", " }, StringSplitOptions.None);
			for (var i = 0; i < names.Length; i++)
			{
				var field = value.GetType().GetField(names[i]);
				if (field != null && Attribute.GetCustomAttribute(field, typeof(DescriptionAttribute)) is DescriptionAttribute description)
				{
					names[i] = description.Description;
				}
			}
			return string.Join(", ", names);
		}
	}

	// Binding converters: a bound control shows local time, the data keeps UTC.
	public static class BindingUtils
	{
		public static void SwitchToLocalTime(object sender, ConvertEventArgs e)
		{
			if (e.Value is DateTime date)
			{
				e.Value = date.ToLocalTime();
			}
		}

		public static void SwitchToUTCTime(object sender, ConvertEventArgs e)
		{
			if (e.Value is DateTime date)
			{
				e.Value = date.ToUniversalTime();
			}
		}
	}
}

namespace PELDEBEX.Utils.Json
{
	public static class JsonUtils
	{
		public static T FromJsonFile<T>(string path)
		{
			return JsonConvert.DeserializeObject<T>(File.ReadAllText(path));
		}

		public static void ToJsonFile(this object value, string path)
		{
			var folder = Path.GetDirectoryName(path);
			if (!string.IsNullOrEmpty(folder))
			{
				Directory.CreateDirectory(folder);
			}
			File.WriteAllText(path, JsonConvert.SerializeObject(value, Formatting.Indented));
		}
	}
}
