// Stand-in for the CRM server's report services (not served here): each CreateReport builds its CustomReport
// from the items stored in InMemoryServer's store at the time of the call.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Client
{
	/// <summary>Builds a CustomReport: columns first (Column), then one row per item (Row).</summary>
	internal sealed class ReportBuilder
	{
		public CustomReport Report { get; } = new CustomReport();

		public ReportBuilder Column(string name, Type type, string caption, bool isCustom = false)
		{
			Report.ColumnMetas.Add(new ColumnMeta { ColumnName = name, ColumnType = type, ColumnCaption = caption, IsCustom = isCustom });
			return this;
		}

		/// <summary>Adds a row of the values in column order.</summary>
		public void Row(params object[] values)
		{
			var row = new Dictionary<string, object>();
			for (var i = 0; i < values.Length; i++)
			{
				row[Report.ColumnMetas[i].ColumnName] = values[i];
			}
			Report.Rows.Add(row);
		}
	}

	/// <summary>A report service whose report is made by a function of the stored data.</summary>
	internal sealed class ReportService : StoreService, IReportDB
	{
		private readonly Func<StoreData, CancellationToken, CustomReport> m_build;

		public ReportService(Store store, Func<StoreData, CancellationToken, CustomReport> build) : base(store)
		{
			m_build = build;
		}

		public CustomReport CreateReport(IProgress<AsyncRequestProgress> progress = null, CancellationToken token = default)
		{
			return m_store.Read(data => m_build(data, token));
		}
	}

	internal static class Reports
	{
		private static string Join(object value)
		{
			var values = value as IEnumerable<string> ?? (value == null ? Enumerable.Empty<string>() : new[] { value.ToString() });
			return string.Join(PELDEBEX.Client.Global.Global.ComboCustomFieldSeparatorChar.ToString(), values);
		}

		private static object Ext(StoredContact contact, string field)
		{
			return contact.Extensions.TryGetValue(field, out var value) ? value : null;
		}

		/// <summary>Every contact: its id, names, e-mail, dates and extension fields (Product and Code joined).</summary>
		public static CustomReport Contacts(StoreData data, CancellationToken token)
		{
			var builder = new ReportBuilder()
				.Column("ContactGuid", typeof(Guid), "Contact Guid")
				.Column("FirstName", typeof(string), "First Name")
				.Column("LastName", typeof(string), "Last Name")
				.Column("EmailAddress", typeof(string), "E-mail")
				.Column("CreatedOn", typeof(DateTime), "Created On")
				.Column("ModifiedOn", typeof(DateTime), "Modified On")
				.Column("Product", typeof(string), "Product", true)
				.Column("Code", typeof(string), "Code", true)
				.Column("ReferrerSite", typeof(string), "Referrer Site", true)
				.Column("RegistrationSource", typeof(string), "Registration Source", true);
			foreach (var c in data.Contacts)
			{
				token.ThrowIfCancellationRequested();
				builder.Row(c.Id, c.FirstName, c.LastName, c.EmailAddress, c.CreatedOn, c.ModifiedOn,
					Join(Ext(c, "Product")), Join(Ext(c, "Code")), Ext(c, "ReferrerSite")?.ToString(), Ext(c, "RegistrationSource")?.ToString());
			}
			return builder.Report;
		}

		/// <summary>Contact signups: when (date and time of day, local) and where each contact signed up.</summary>
		public static CustomReport Signups(StoreData data, CancellationToken token)
		{
			var builder = new ReportBuilder()
				.Column("FirstName", typeof(string), "First Name")
				.Column("LastName", typeof(string), "Last Name")
				.Column("EmailAddress", typeof(string), "E-mail")
				.Column("SignupDate", typeof(Date), "Signup Date")
				.Column("SignupTime", typeof(Time), "Signup Time")
				.Column("RegistrationSource", typeof(string), "Registration Source", true);
			foreach (var c in data.Contacts)
			{
				token.ThrowIfCancellationRequested();
				var created = Store.Local(c.CreatedOn);
				builder.Row(c.FirstName, c.LastName, c.EmailAddress, created, created, Ext(c, "RegistrationSource")?.ToString());
			}
			return builder.Report;
		}

		/// <summary>Each contact's open tasks, opportunities and their amount, and the newest activity on its tasks.</summary>
		public static CustomReport ContactActivity(StoreData data, CancellationToken token)
		{
			var builder = new ReportBuilder()
				.Column("Name", typeof(string), "Contact")
				.Column("EmailAddress", typeof(string), "E-mail")
				.Column("OpenTasks", typeof(int), "Open Tasks")
				.Column("Opportunities", typeof(int), "Opportunities")
				.Column("OpportunityAmount", typeof(decimal), "Opportunity Amount")
				.Column("LastActivityOn", typeof(DateTime), "Last Activity On")
				.Column("ReferrerSite", typeof(string), "Referrer Site", true);
			foreach (var c in data.Contacts)
			{
				token.ThrowIfCancellationRequested();
				var tasks = data.Tasks.Where(t => t.ContactId == c.Id).ToList();
				var opportunities = data.Opportunities.Where(o => o.ContactId == c.Id).ToList();
				var activities = tasks.SelectMany(t => t.Activities).ToList();
				object lastActivity = activities.Count == 0 ? (object)null : activities.Max(a => a.On);
				builder.Row((c.FirstName + " " + c.LastName).Trim(), c.EmailAddress,
					tasks.Count(t => !string.Equals(t.Status, "Done", StringComparison.OrdinalIgnoreCase)),
					opportunities.Count, opportunities.Sum(o => o.Amount), lastActivity, Ext(c, "ReferrerSite")?.ToString());
			}
			return builder.Report;
		}

		public static CustomReport Projects(StoreData data, CancellationToken token)
		{
			var builder = new ReportBuilder()
				.Column("Name", typeof(string), "Project")
				.Column("Status", typeof(string), "Status")
				.Column("Owner", typeof(string), "Owner")
				.Column("StartDate", typeof(Date), "Start Date")
				.Column("DueDate", typeof(DateTime), "Due Date")
				.Column("Budget", typeof(decimal), "Budget");
			foreach (var p in data.Projects)
			{
				token.ThrowIfCancellationRequested();
				builder.Row(p.Name, p.Status, Store.UserName(data, p.OwnerId), Store.Local(p.StartDate), p.DueDate, p.Budget);
			}
			return builder.Report;
		}

		public static CustomReport Invoices(StoreData data, CancellationToken token)
		{
			var builder = new ReportBuilder()
				.Column("Number", typeof(string), "Invoice No.")
				.Column("Customer", typeof(string), "Customer")
				.Column("Status", typeof(string), "Status")
				.Column("IssuedOn", typeof(DateTime), "Issued On")
				.Column("Amount", typeof(decimal), "Amount")
				.Column("Currency", typeof(string), "Currency")
				.Column("Owner", typeof(string), "Owner");
			foreach (var i in data.Invoices)
			{
				token.ThrowIfCancellationRequested();
				builder.Row(i.Number, i.Customer, i.Status, i.IssuedOn, i.Amount, i.Currency, Store.UserName(data, i.OwnerId));
			}
			return builder.Report;
		}

		/// <summary>Tasks with their due date and time (local) and the number and time of their activities.</summary>
		public static CustomReport Tasks(StoreData data, CancellationToken token)
		{
			var builder = new ReportBuilder()
				.Column("Subject", typeof(string), "Subject")
				.Column("Status", typeof(string), "Status")
				.Column("Priority", typeof(string), "Priority")
				.Column("AssignedTo", typeof(string), "Assigned To")
				.Column("DueDate", typeof(Date), "Due Date")
				.Column("DueTime", typeof(Time), "Due Time")
				.Column("Activities", typeof(int), "Activities")
				.Column("LastActivityOn", typeof(DateTime), "Last Activity On");
			foreach (var t in data.Tasks)
			{
				token.ThrowIfCancellationRequested();
				var due = Store.Local(t.DueDate);
				object lastActivity = t.Activities.Count == 0 ? (object)null : t.Activities.Max(a => a.On);
				builder.Row(t.Subject, t.Status, t.Priority, Store.UserName(data, t.OwnerId), due, due, t.Activities.Count, lastActivity);
			}
			return builder.Report;
		}

		/// <summary>Each task joined with its newest activity (none: empty activity fields).</summary>
		public static IList<TaskWithLatestActivitiesReport> TasksWithLatestActivity(StoreData data, CancellationToken token)
		{
			var result = new List<TaskWithLatestActivitiesReport>();
			foreach (var t in data.Tasks)
			{
				token.ThrowIfCancellationRequested();
				var latest = t.Activities.OrderByDescending(a => a.On).FirstOrDefault();
				result.Add(new TaskWithLatestActivitiesReport
				{
					Subject = t.Subject,
					Status = t.Status,
					AssignedTo = Store.UserName(data, t.OwnerId),
					DueDate = Store.Local(t.DueDate),
					ActivityCount = t.Activities.Count,
					LatestActivityOn = latest == null ? DateTime.MinValue : Store.Local(latest.On),
					LatestActivityType = latest?.Type,
					LatestActivityNote = latest?.Note
				});
			}
			return result;
		}
	}

	internal sealed class OpportunityReportService : StoreService, IOpportunityReportDB
	{
		public OpportunityReportService(Store store) : base(store)
		{
		}

		private static bool InRange(DateTime value, DateTime? from, DateTime? to)
		{
			var utc = Store.AsUtc(value);
			return (from == null || utc >= Store.AsUtc(from.Value)) && (to == null || utc < Store.AsUtc(to.Value));
		}

		public CustomReport CreateReport(DateTime? fromModifiedOn, DateTime? toModifiedOn, DateTime? fromExpDate, DateTime? toExpDate)
		{
			return m_store.Read(data =>
			{
				var builder = new ReportBuilder()
					.Column("Name", typeof(string), "Opportunity")
					.Column("Stage", typeof(string), "Stage")
					.Column("Amount", typeof(decimal), "Amount")
					.Column("Currency", typeof(string), "Currency")
					.Column("Owner", typeof(string), "Owner")
					.Column("CloseDate", typeof(DateTime), "Close Date")
					.Column("ModifiedOn", typeof(DateTime), "Modified On");
				foreach (var o in data.Opportunities.Where(o => InRange(o.ModifiedOn, fromModifiedOn, toModifiedOn) && InRange(o.CloseDate, fromExpDate, toExpDate)))
				{
					builder.Row(o.Name, o.Stage, o.Amount, o.Currency, Store.UserName(data, o.OwnerId), o.CloseDate, o.ModifiedOn);
				}
				return builder.Report;
			});
		}
	}

	internal sealed class CustomReportService : StoreService, ICustomReportDB
	{
		public CustomReportService(Store store) : base(store)
		{
		}

		public IList<TaskWithLatestActivitiesReport> CreateTaskWithLatestActivitiesReport(IProgress<AsyncRequestProgress> progress = null, CancellationToken token = default)
		{
			return m_store.Read(data => Reports.TasksWithLatestActivity(data, token));
		}
	}
}
