// Stand-in for the client's search settings and the search modules' event args: default fields and
// widths of each result kind come from the server's field schema.
using System.Collections.Generic;
using System.Linq;
using PELDEBEX.ServerCluster.Search;

namespace PELDEBEX.Client.Library
{
	public static class SearchConfig
	{
		private static SearchOptions s_searchOptions;
		private static ResultFieldWidths s_fieldWidths;

		// Default options: every schema field of each kind, in schema order.
		public static SearchOptions SearchOptions
		{
			get
			{
				if (s_searchOptions == null)
				{
					var fieldNames = new ResultFieldNames();
					foreach (var group in FieldSchema.Fields.GroupBy(f => f.Kind))
					{
						fieldNames[group.Key] = group.Select(f => f.Field).ToList();
					}
					s_searchOptions = new SearchOptions { FieldNames = fieldNames };
				}
				return s_searchOptions;
			}
		}

		// Default column widths of each kind's fields.
		public static ResultFieldWidths FieldWidths
		{
			get
			{
				if (s_fieldWidths == null)
				{
					var widths = new ResultFieldWidths();
					foreach (var group in FieldSchema.Fields.GroupBy(f => f.Kind))
					{
						widths[group.Key] = group.ToDictionary(f => f.Field, f => f.Width);
					}
					s_fieldWidths = widths;
				}
				return s_fieldWidths;
			}
		}
	}
}

namespace PELDEBEX.Client.Framework.Search.EventArgs
{
	public class AdvancedSearchConditionArgs : System.EventArgs
	{
		public AdvancedSearchConditionArgs(List<Condition> conditions)
		{
			Conditions = conditions;
		}

		public List<Condition> Conditions { get; }
	}

	public class SearchOptionsArgs : System.EventArgs
	{
		public SearchOptionsArgs(SearchOptions options, ResultFieldWidths fieldWidths, bool showFieldWidths)
		{
			Options = options;
			FieldWidths = fieldWidths;
			ShowFieldWidths = showFieldWidths;
		}

		public SearchOptions Options { get; }
		public ResultFieldWidths FieldWidths { get; }
		public bool ShowFieldWidths { get; }
	}

	public class ResultTypesArgs : System.EventArgs
	{
		public ResultTypesArgs(ResultType resultTypes)
		{
			ResultTypes = resultTypes;
		}

		public ResultType ResultTypes { get; }
	}
}
