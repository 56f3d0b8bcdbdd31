// Stand-in for the client's search-index library and display formatters: field types, captions
// and kind names come from the server's field schema; the formatters turn values into text.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using PELDEBEX.Client.Access.Proxy;
using PELDEBEX.Client.Library;
using PELDEBEX.ServerCluster.Search;

namespace PELDEBEX.Library.SearchIndex
{
	public static class IndexLib
	{
		// Readies a request for the server: string values trimmed, and each kind that the
		// conditions name given the default fields when the options name none for it.
		public static void PreProcess(SearchRequest request)
		{
			var conditions = request.AdvancedSearch?.Conditions ?? new List<Condition>();
			foreach (var condition in conditions)
			{
				Trim(condition);
			}
			if (request.SearchOptions == null)
			{
				return;
			}
			if (request.SearchOptions.FieldNames == null)
			{
				request.SearchOptions.FieldNames = SearchConfig.SearchOptions.FieldNames.Clone();
			}
			foreach (var kind in conditions.Select(c => c.Type).Distinct())
			{
				if (!request.SearchOptions.FieldNames.ContainsKey(kind) && SearchConfig.SearchOptions.FieldNames.TryGetValue(kind, out var fields))
				{
					request.SearchOptions.FieldNames[kind] = fields.ToList();
				}
			}
		}

		private static void Trim(Condition condition)
		{
			if (condition.Value is string text)
			{
				condition.Value = text.Trim();
			}
			if (condition.IsGroupCondition)
			{
				foreach (var child in condition.GroupConditions)
				{
					Trim(child);
				}
			}
		}

		public static FieldType GetFieldType(ResultType kind, string field)
		{
			return FieldSchema.Find(kind, field)?.Type ?? FieldType.String;
		}

		// The field's caption; null for a field the index does not know.
		public static string GetFieldCaption(ResultType kind, string field)
		{
			return FieldSchema.Find(kind, field)?.Caption;
		}
	}

	public static class Entity
	{
		// The field's caption; null for a field the index does not know.
		public static string GetAttributeName(ResultType kind, string field)
		{
			return FieldSchema.Find(kind, field)?.Caption;
		}

		public static string GetTypeName(ResultType kind)
		{
			return PELDEBEX.Utils.Common.Format.GetDescription(kind);
		}

		public static string GetResultTypePluralName(ResultType kind)
		{
			var name = GetTypeName(kind);
			if (name.EndsWith("y", StringComparison.Ordinal) && name.Length > 1 && "aeiou".IndexOf(name[name.Length - 2]) < 0)
			{
				return name.Substring(0, name.Length - 1) + "ies";
			}
			return name.EndsWith("s", StringComparison.Ordinal) ? name + "es" : name + "s";
		}
	}
}

namespace PELDEBEX.Library.CommonLibrary
{
	public static class Format
	{
		public static string getDescription(Enum value)
		{
			return PELDEBEX.Utils.Common.Format.GetDescription(value);
		}
	}
}

namespace PELDEBEX.Library.ClientLibrary
{
	// Text of a field value: an enum by its description, a number or date in the given format.
	public abstract class ValueFormat : ICustomFormatter
	{
		public virtual string Format(string format, object arg, IFormatProvider formatProvider)
		{
			switch (arg)
			{
				case null:
					return string.Empty;
				case Enum value:
					return PELDEBEX.Utils.Common.Format.GetDescription(value);
				case IFormattable value:
					return value.ToString(format, formatProvider ?? CultureInfo.CurrentCulture);
				default:
					return arg.ToString();
			}
		}
	}

	// A UTC time shown in local time.
	public sealed class UtcDateTimeFormat : ValueFormat
	{
		public static readonly UtcDateTimeFormat Instance = new UtcDateTimeFormat();

		public override string Format(string format, object arg, IFormatProvider formatProvider)
		{
			if (arg is DateTime date)
			{
				return DateTime.SpecifyKind(date, DateTimeKind.Utc).ToLocalTime().ToString(format ?? "g", formatProvider ?? CultureInfo.CurrentCulture);
			}
			return base.Format(format, arg, formatProvider);
		}
	}

	// A size in bytes, e.g. "1.5 KB".
	public sealed class SizeFormat : ValueFormat
	{
		public static readonly SizeFormat Instance = new SizeFormat();
		private static readonly string[] s_units = { "B", "KB", "MB", "GB", "TB" };

		public override string Format(string format, object arg, IFormatProvider formatProvider)
		{
			if (arg == null || arg is string || arg is Enum)
			{
				return base.Format(format, arg, formatProvider);
			}
			var size = Convert.ToDouble(arg, CultureInfo.InvariantCulture);
			var unit = 0;
			while (Math.Abs(size) >= 1024 && unit < s_units.Length - 1)
			{
				size /= 1024;
				unit++;
			}
			return size.ToString(unit == 0 ? "0" : "0.#", formatProvider ?? CultureInfo.CurrentCulture) + " " + s_units[unit];
		}
	}

	// A duration (a TimeSpan, or a number of seconds) as hours:minutes:seconds.
	public sealed class DurationFormat : ValueFormat
	{
		public static readonly DurationFormat Instance = new DurationFormat();

		public override string Format(string format, object arg, IFormatProvider formatProvider)
		{
			TimeSpan span;
			if (arg is TimeSpan value)
			{
				span = value;
			}
			else if (arg == null || arg is string || arg is Enum)
			{
				return base.Format(format, arg, formatProvider);
			}
			else
			{
				span = TimeSpan.FromSeconds(Convert.ToDouble(arg, CultureInfo.InvariantCulture));
			}
			return string.Format(CultureInfo.InvariantCulture, "{0}:{1:00}:{2:00}", (long)span.TotalHours, Math.Abs(span.Minutes), Math.Abs(span.Seconds));
		}
	}

	// A user id shown as the user's name.
	public sealed class UserFormat : ValueFormat
	{
		public static readonly UserFormat Instance = new UserFormat();

		public override string Format(string format, object arg, IFormatProvider formatProvider)
		{
			if (arg is Guid id)
			{
				return ServerProvider.Server.UserDB.ReadAll().FirstOrDefault(u => u.Id == id)?.Name ?? string.Empty;
			}
			return base.Format(format, arg, formatProvider);
		}
	}

	public sealed class ProjectPriorityFormat : ValueFormat { public static readonly ProjectPriorityFormat Instance = new ProjectPriorityFormat(); }
	public sealed class ProjectStatusFormat : ValueFormat { public static readonly ProjectStatusFormat Instance = new ProjectStatusFormat(); }
	public sealed class ProjectTypeFormat : ValueFormat { public static readonly ProjectTypeFormat Instance = new ProjectTypeFormat(); }
	public sealed class ProjectCategoryFormat : ValueFormat { public static readonly ProjectCategoryFormat Instance = new ProjectCategoryFormat(); }
	public sealed class OpportunityStageFormat : ValueFormat { public static readonly OpportunityStageFormat Instance = new OpportunityStageFormat(); }
	public sealed class OpportunityTypeFormat : ValueFormat { public static readonly OpportunityTypeFormat Instance = new OpportunityTypeFormat(); }
	public sealed class OpportunityCurrencyFormat : ValueFormat { public static readonly OpportunityCurrencyFormat Instance = new OpportunityCurrencyFormat(); }
	public sealed class PhoneStageFormat : ValueFormat { public static readonly PhoneStageFormat Instance = new PhoneStageFormat(); }
	public sealed class TaskPriorityFormat : ValueFormat { public static readonly TaskPriorityFormat Instance = new TaskPriorityFormat(); }
	public sealed class TaskStatusFormat : ValueFormat { public static readonly TaskStatusFormat Instance = new TaskStatusFormat(); }
	public sealed class TaskTypeFormat : ValueFormat { public static readonly TaskTypeFormat Instance = new TaskTypeFormat(); }
	public sealed class NoteTypeFormat : ValueFormat { public static readonly NoteTypeFormat Instance = new NoteTypeFormat(); }
	public sealed class InvoiceStatusFormat : ValueFormat { public static readonly InvoiceStatusFormat Instance = new InvoiceStatusFormat(); }
	public sealed class InvoiceCurrencyFormat : ValueFormat { public static readonly InvoiceCurrencyFormat Instance = new InvoiceCurrencyFormat(); }
	public sealed class WaybillStatusFormat : ValueFormat { public static readonly WaybillStatusFormat Instance = new WaybillStatusFormat(); }
	public sealed class WaybillServiceTypeFormat : ValueFormat { public static readonly WaybillServiceTypeFormat Instance = new WaybillServiceTypeFormat(); }
	public sealed class WaybillPackageTypeFormat : ValueFormat { public static readonly WaybillPackageTypeFormat Instance = new WaybillPackageTypeFormat(); }
	public sealed class CalendarCategoryFormat : ValueFormat { public static readonly CalendarCategoryFormat Instance = new CalendarCategoryFormat(); }
}
