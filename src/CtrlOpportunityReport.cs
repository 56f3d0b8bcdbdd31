/*
 * An opportunity report module that lets the user filter the report by a modified-on date range
 * and an expiry-date range. Setup shows both ranges, turns the modified-on filter on and the
 * expiry filter off, and enables each range's fields to match its check box. CreateReport converts
 * only the checked ranges to UTC, passes unchecked ones as null, and has the server build the
 * report on a background task.
 */
using System;
using PELDEBEX.Client.Access.Proxy;
using PELDEBEX.Client.Framework.Attributes;
using PELDEBEX.ServerCluster.Client;

namespace PELDEBEX.Client.Reporting.Main
{
	[Module( "Reporting.Modules.OpportunityReport", GadgetDescription = "Reporting.Modules.OpportunityReport" )]
	public sealed class CtrlOpportunityReport : CtrlCustomReportingBase
	{
		IClientImpl Server { get => ServerProvider.Server; }

		public CtrlOpportunityReport()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			SuspendLayout();

			m_mnuChkModifiedOn.Checked = true;
			m_mnuChkModifiedOn.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
			m_mnuLblModifiedOnFrom.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
			m_mnuModifiedOnFrom.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
			m_mnuLblModifiedOnTo.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
			m_mnuModifiedOnTo.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
			EnableModifiedOnRange( m_mnuChkModifiedOn.Checked );

			m_mnuChkExpiryDate.Checked = false;
			m_mnuChkExpiryDate.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
			m_mnuLblExpiryDateFrom.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
			m_mnuExpiryDateFrom.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
			m_mnuLblExpiryDateTo.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
			m_mnuExpiryDateTo.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
			EnableExpiryDateRange( m_mnuChkExpiryDate.Checked );

			ChangeUILanguage();

			ResumeLayout();
		}

		protected override bool LoadingReportOnStart => false;

		protected override async System.Threading.Tasks.Task<CustomReport> CreateReport()
		{
			DateTime? fromModifiedOn = null;
			DateTime? toModifiedOn = null;
			DateTime? fromExpDate = null;
			DateTime? toExpDate = null;

			if ( m_mnuChkModifiedOn.Checked )
			{
				fromModifiedOn = ( ( DateTime ) m_mnuModifiedOnFrom.EditValue ).ToUniversalTime();
				// One day is added so the To date counts in full: a To of 5 March 00:00 becomes 6
				// March 00:00 local, then UTC.
				toModifiedOn = ( ( DateTime ) m_mnuModifiedOnTo.EditValue ).AddDays( 1 ).ToUniversalTime();
			}

			if ( m_mnuChkExpiryDate.Checked )
			{
				fromExpDate = ( ( DateTime ) m_mnuExpiryDateFrom.EditValue ).ToUniversalTime();
				toExpDate = ( ( DateTime ) m_mnuExpiryDateTo.EditValue ).AddDays( 1 ).ToUniversalTime();
			}

			return await System.Threading.Tasks.Task.Factory.StartNew( () => Server.OpportunityReportDB.CreateReport( fromModifiedOn, toModifiedOn, fromExpDate, toExpDate ) );
		}
	}
}
