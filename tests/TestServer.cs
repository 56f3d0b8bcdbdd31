/*
 * Wraps a real client, passing most of its stores straight through but standing in itself for the
 * saved-report store and the search service so a test can watch or break them. Saved-report calls
 * go through Reports, and custom reports through CustomReportDB, each throwing while its flag is
 * set. The flags are read on every access, so a test can flip them between calls.
 */
using System;
using System.Collections.Generic;
using PELDEBEX.Client.Access.Proxy;
using PELDEBEX.ServerCluster.Client;
using PELDEBEX.ServerCluster.Search;
using SavedReport = PELDEBEX.ServerCluster.Reporting.Reporting;

namespace Reporting.Tests
{
	/// <summary>
	/// The server replacement seen through a test: records the searches it is asked for, and fails the saved reports,
	/// the custom reports or the search on demand.
	/// </summary>
	public class TestServer : IClientImpl, IReportingDB, ISearchService
	{
		private readonly IClientImpl m_inner;
		public bool FailReports;
		public bool FailCustomReports;
		public bool FailSearch;
		public SearchRequest LastSearch;

		public TestServer(IClientImpl inner)
		{
			m_inner = inner;
		}

		public IReportDB ContactReportDB => m_inner.ContactReportDB;
		public IReportDB CustomReport1DB => m_inner.CustomReport1DB;
		public IReportDB CustomReport2DB => m_inner.CustomReport2DB;
		public IReportDB ProjectReportDB => m_inner.ProjectReportDB;
		public IReportDB InvoiceReportDB => m_inner.InvoiceReportDB;
		public IReportDB TaskReportDB => m_inner.TaskReportDB;
		public IOpportunityReportDB OpportunityReportDB => m_inner.OpportunityReportDB;
		/// <summary>
		/// The throw happens on property access, so a caller fails before reaching any
		/// custom-report method.
		/// </summary>
		public ICustomReportDB CustomReportDB => FailCustomReports ? throw new InvalidOperationException("custom reports unavailable") : m_inner.CustomReportDB;
		public IContactMetaDB ContactMetaDB => m_inner.ContactMetaDB;
		public IContactDB ContactDB => m_inner.ContactDB;
		public IInfoFloInvoiceDB InfoFloInvoiceDB => m_inner.InfoFloInvoiceDB;
		/// <summary>
		/// Returning this rather than the inner store routes saved-report calls through the
		/// FailReports check below.
		/// </summary>
		public IReportingDB ReportingDB => this;
		public ISearchService SearchService => this;
		public IUserDB UserDB => m_inner.UserDB;

		private IReportingDB Reports => FailReports ? throw new InvalidOperationException("reports unavailable") : m_inner.ReportingDB;

		public IList<SavedReport> ReadAll() => Reports.ReadAll();
		public SavedReport Read(Guid id) => Reports.Read(id);
		public SavedReport Save(SavedReport reporting) => Reports.Save(reporting);
		public SavedReport Update(SavedReport reporting) => Reports.Update(reporting);
		public void Delete(Guid id) => Reports.Delete(id);

		public SearchResponse Search(SearchRequest request)
		{
			// Recorded before the failure check, so a test sees the request even when FailSearch
			// makes the search throw.
			LastSearch = request;
			if (FailSearch)
			{
				throw new InvalidOperationException("search failed");
			}
			return m_inner.SearchService.Search(request);
		}
	}
}
