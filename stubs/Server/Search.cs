// Stand-in for the CRM server's search contract (not served here): result kinds, field types, the field schema,
// search conditions, options, requests and responses. The search itself runs in InMemoryServer (Services.cs).
using System;
using System.Collections.Generic;
using System.Linq;

namespace PELDEBEX.ServerCluster.Search
{
	/// <summary>The kinds of items a search returns; a condition or options may name several (flags).</summary>
	[Flags]
	public enum ResultType
	{
		Contact = 1,
		Project = 2,
		Task = 4,
		Opportunity = 8,
		Invoice = 16
	}

	/// <summary>How a field's value is shown. The schema uses String, StringEmail, DateTime, Double and Int32.</summary>
	public enum FieldType
	{
		String,
		StringEmail,
		StringEncoded,
		StringPhone,
		StringStatus,
		StringTextEncoded,
		StringHtml,
		StringTruncated,
		StringZip,
		Date,
		Time,
		DateTime,
		DateTimeMinute,
		DateTimeSecond,
		UtcDateTime,
		DateRange,
		Int,
		Int32,
		Int64,
		Double,
		Decimal,
		Percent,
		Money,
		Numeric,
		Text,
		Boolean,
		Email,
		Status,
		Size,
		Duration,
		Calendar,
		ProjectPriority,
		ProjectStatus,
		ProjectType,
		ProjectCategory,
		ProjectSpecialist,
		OpportunityStage,
		OpportunityType,
		OpportunityCurrency,
		OpportunityAssignee,
		PhoneStage,
		TaskPriority,
		TaskStatus,
		TaskType,
		TaskAssignedTo,
		NoteType,
		InvoiceStatus,
		InvoiceCurrency,
		WaybillStatus,
		WaybillServiceType,
		WaybillPackageType
	}

	public class FieldDef
	{
		public ResultType Kind { get; set; }
		public string Field { get; set; }
		public FieldType Type { get; set; }
		public string Caption { get; set; }
		public int Width { get; set; }
	}

	/// <summary>The searchable fields of each result kind, in their default order.</summary>
	public static class FieldSchema
	{
		public static IReadOnlyList<FieldDef> Fields { get; } = new List<FieldDef>
		{
			Def(ResultType.Contact, "FirstName", FieldType.String, "First Name", 100),
			Def(ResultType.Contact, "LastName", FieldType.String, "Last Name", 100),
			Def(ResultType.Contact, "EmailAddress", FieldType.StringEmail, "E-mail", 160),
			Def(ResultType.Contact, "Product", FieldType.String, "Product", 100),
			Def(ResultType.Contact, "Code", FieldType.String, "Code", 80),
			Def(ResultType.Contact, "ReferrerSite", FieldType.String, "Referrer Site", 120),
			Def(ResultType.Contact, "CreatedOn", FieldType.DateTime, "Created On", 110),
			Def(ResultType.Contact, "ModifiedOn", FieldType.DateTime, "Modified On", 110),
			Def(ResultType.Project, "Name", FieldType.String, "Project", 160),
			Def(ResultType.Project, "Status", FieldType.String, "Status", 80),
			Def(ResultType.Project, "StartDate", FieldType.DateTime, "Start Date", 110),
			Def(ResultType.Project, "DueDate", FieldType.DateTime, "Due Date", 110),
			Def(ResultType.Project, "Budget", FieldType.Double, "Budget", 80),
			Def(ResultType.Task, "Subject", FieldType.String, "Subject", 180),
			Def(ResultType.Task, "Status", FieldType.String, "Status", 80),
			Def(ResultType.Task, "Priority", FieldType.String, "Priority", 70),
			Def(ResultType.Task, "AssignedTo", FieldType.String, "Assigned To", 100),
			Def(ResultType.Task, "DueDate", FieldType.DateTime, "Due Date", 110),
			Def(ResultType.Task, "Activities", FieldType.Int32, "Activities", 60),
			Def(ResultType.Opportunity, "Name", FieldType.String, "Opportunity", 160),
			Def(ResultType.Opportunity, "Stage", FieldType.String, "Stage", 90),
			Def(ResultType.Opportunity, "Amount", FieldType.Double, "Amount", 80),
			Def(ResultType.Opportunity, "Currency", FieldType.String, "Currency", 60),
			Def(ResultType.Opportunity, "CloseDate", FieldType.DateTime, "Close Date", 110),
			Def(ResultType.Opportunity, "ModifiedOn", FieldType.DateTime, "Modified On", 110),
			Def(ResultType.Invoice, "Number", FieldType.String, "Invoice No.", 90),
			Def(ResultType.Invoice, "Customer", FieldType.String, "Customer", 140),
			Def(ResultType.Invoice, "Status", FieldType.String, "Status", 70),
			Def(ResultType.Invoice, "Amount", FieldType.Double, "Amount", 80),
			Def(ResultType.Invoice, "Currency", FieldType.String, "Currency", 60),
			Def(ResultType.Invoice, "IssuedOn", FieldType.DateTime, "Issued On", 110)
		};

		/// <summary>The field of that kind (names compared ignoring case), or null when unknown.</summary>
		public static FieldDef Find(ResultType kind, string field)
		{
			return Fields.FirstOrDefault(f => f.Kind == kind && string.Equals(f.Field, field, StringComparison.OrdinalIgnoreCase));
		}

		private static FieldDef Def(ResultType kind, string field, FieldType type, string caption, int width)
		{
			return new FieldDef { Kind = kind, Field = field, Type = type, Caption = caption, Width = width };
		}
	}

	public enum ConditionOperator
	{
		/// <summary>The field's text contains Value, ignoring case.</summary>
		Contains,
		/// <summary>The field's text equals Value, ignoring case.</summary>
		Is
	}

	/// <summary>
	/// One search condition on a field of the kind(s) in Type; or, with IsGroupCondition, a group whose children must
	/// all hold (a child without a Type takes the group's).
	/// </summary>
	public class Condition
	{
		public ResultType Type { get; set; }
		public string Field { get; set; }
		public ConditionOperator Operator { get; set; }
		public object Value { get; set; }
		public Guid ValueId { get; set; }
		public bool IsGroupCondition { get; set; }
		public List<Condition> GroupConditions { get; set; } = new List<Condition>();
	}

	public class AdvancedSearch
	{
		public List<Condition> Conditions { get; set; } = new List<Condition>();
	}

	/// <summary>The fields shown for each result kind, in order.</summary>
	public class ResultFieldNames : Dictionary<ResultType, List<string>>
	{
		public ResultFieldNames Clone()
		{
			var copy = new ResultFieldNames();
			foreach (var pair in this)
			{
				copy[pair.Key] = new List<string>(pair.Value ?? new List<string>());
			}
			return copy;
		}
	}

	/// <summary>The column width of each field, for each result kind.</summary>
	public class ResultFieldWidths : Dictionary<ResultType, Dictionary<string, int>>
	{
		public ResultFieldWidths Clone()
		{
			var copy = new ResultFieldWidths();
			foreach (var pair in this)
			{
				copy[pair.Key] = new Dictionary<string, int>(pair.Value ?? new Dictionary<string, int>());
			}
			return copy;
		}
	}

	public class SearchOptions
	{
		public ResultType Type { get; set; }
		public Guid UserId { get; set; }
		public int PageNumber { get; set; }
		public int PageSize { get; set; }
		public int DateRange { get; set; }
		public int LastNumberOfDays { get; set; }
		public ResultFieldNames FieldNames { get; set; } = new ResultFieldNames();
	}

	public class SearchRequest
	{
		public AdvancedSearch AdvancedSearch { get; set; }
		public SearchOptions SearchOptions { get; set; }
	}

	public class ResultField
	{
		public string Name { get; set; }
		public object Value { get; set; }
	}

	public class Result
	{
		public IList<ResultField> Fields { get; set; } = new List<ResultField>();
	}

	public class SearchResult
	{
		public ResultType Type { get; set; }
		public IList<Result> Results { get; set; } = new List<Result>();
	}

	public class SearchResponse
	{
		public IDictionary<ResultType, SearchResult> SearchResults { get; set; } = new Dictionary<ResultType, SearchResult>();
	}

	public interface ISearchService
	{
		SearchResponse Search(SearchRequest request);
	}
}
