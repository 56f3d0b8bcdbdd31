// Stand-in for the CRM server's client interface (not served here): IClientImpl with one service per data area,
// and the report and contact types those services return. InMemoryServer implements it over a JSON data file.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using PELDEBEX.ServerCluster.Extension;
using PELDEBEX.ServerCluster.MetaData;
using PELDEBEX.ServerCluster.Search;
using PELDEBEX.Utils.Common;
using InfoFloInvoice = PELDEBEX.ServerCluster.Module.InfoFloInvoice;

namespace PELDEBEX.ServerCluster.Client
{
	using Reporting = PELDEBEX.ServerCluster.Reporting.Reporting;

	/// <summary>A report built from the stored items at each call.</summary>
	public interface IReportDB
	{
		CustomReport CreateReport(IProgress<AsyncRequestProgress> progress = null, CancellationToken token = default);
	}

	public interface IOpportunityReportDB
	{
		/// <summary>Opportunities with ModifiedOn in [fromModifiedOn, toModifiedOn) and CloseDate in [fromExpDate, toExpDate); null = no bound (UTC).</summary>
		CustomReport CreateReport(DateTime? fromModifiedOn, DateTime? toModifiedOn, DateTime? fromExpDate, DateTime? toExpDate);
	}

	public interface ICustomReportDB
	{
		IList<TaskWithLatestActivitiesReport> CreateTaskWithLatestActivitiesReport(IProgress<AsyncRequestProgress> progress = null, CancellationToken token = default);
	}

	public interface IContactMetaDB
	{
		IList<EntityMeta> LoadAll();
	}

	public interface IContactDB
	{
		ContactLong Read(Guid id);
		IList<ContactLong> ReadAll();
		void Update(ContactLong contact);
	}

	public interface IInfoFloInvoiceDB
	{
		IList<string> LoadVendors();
		IList<string> LoadInvoiceTypes();
		IList<InfoFloInvoice> LoadAll(string vendor, string invoiceType, DateTime? orderFrom, DateTime? orderTo, DateTime? createdOnFrom, DateTime? createdOnTo, bool showInvoice);
		InfoFloInvoice Update(InfoFloInvoice invoice);
	}

	public interface IReportingDB
	{
		IList<Reporting> ReadAll();
		Reporting Read(Guid id);
		Reporting Save(Reporting reporting);
		Reporting Update(Reporting reporting);
		void Delete(Guid id);
	}

	public interface IUserDB
	{
		IList<ServerUser> ReadAll();
	}

	public class ServerUser
	{
		public Guid Id { get; set; }
		public string Name { get; set; }
		public bool AllowRunAs { get; set; }
	}

	public class Contact
	{
		public Guid Id { get; set; }
		public string FirstName { get; set; }
		public string LastName { get; set; }
		public string EmailAddress { get; set; }
		public DateTime CreatedOn { get; set; }
		public DateTime ModifiedOn { get; set; }
		public Guid OwnerId { get; set; }
	}

	/// <summary>A contact with its extension fields.</summary>
	public class ContactLong
	{
		public Contact Contact { get; set; }
		public ObjectExtension Extension { get; set; }
	}

	/// <summary>Column type marker: the column holds dates (DateTime values, shown as a short date).</summary>
	public sealed class Date
	{
	}

	/// <summary>Column type marker: the column holds times of day (DateTime values, shown as a short time).</summary>
	public sealed class Time
	{
	}

	public class ColumnMeta
	{
		public string ColumnName { get; set; }
		public Type ColumnType { get; set; }
		public string ColumnCaption { get; set; }
		/// <summary>A custom (extension) column: its DateTime values are shown as stored, not converted to local time.</summary>
		public bool IsCustom { get; set; }
	}

	/// <summary>A tabular report: its columns and one row (column name to value) per item.</summary>
	public class CustomReport
	{
		public IList<ColumnMeta> ColumnMetas { get; set; } = new List<ColumnMeta>();
		public IList<IDictionary<string, object>> Rows { get; set; } = new List<IDictionary<string, object>>();
	}

	/// <summary>One task with its newest activity (the grid's columns are these properties).</summary>
	public class TaskWithLatestActivitiesReport
	{
		[Description("Task")]
		public string Subject { get; set; }
		[Description("Status")]
		public string Status { get; set; }
		[Description("Assigned To")]
		public string AssignedTo { get; set; }
		[Description("Due Date")]
		public DateTime DueDate { get; set; }
		[Description("Activities")]
		public int ActivityCount { get; set; }
		[Description("Latest Activity On")]
		public DateTime LatestActivityOn { get; set; }
		[Description("Latest Activity Type")]
		public string LatestActivityType { get; set; }
		[Description("Latest Activity")]
		public string LatestActivityNote { get; set; }
	}
}

namespace PELDEBEX.Client.Access.Proxy
{
	using PELDEBEX.ServerCluster.Client;
	using PELDEBEX.ServerCluster.Search;

	public interface IClientImpl
	{
		IReportDB ContactReportDB { get; }
		IReportDB CustomReport1DB { get; }
		IReportDB CustomReport2DB { get; }
		IReportDB ProjectReportDB { get; }
		IReportDB InvoiceReportDB { get; }
		IReportDB TaskReportDB { get; }
		IOpportunityReportDB OpportunityReportDB { get; }
		ICustomReportDB CustomReportDB { get; }
		IContactMetaDB ContactMetaDB { get; }
		IContactDB ContactDB { get; }
		IInfoFloInvoiceDB InfoFloInvoiceDB { get; }
		IReportingDB ReportingDB { get; }
		ISearchService SearchService { get; }
		IUserDB UserDB { get; }
	}
}
