/*
 * Builds a custom report for this reporting module by asking the current server's CustomReport2DB
 * service to create it. Construction shows the splash screen and then applies the UI language
 * twice: once directly and once inside InitializeComponent. CreateReport moves the blocking server
 * call into a task started by Task.Factory.StartNew so the base class can await it.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

using DevExpress.XtraReports.UI;

using PELDEBEX.ServerCluster.Client;
using PELDEBEX.Client.Access.Proxy;
using PELDEBEX.Client.Framework.Attributes;

namespace PELDEBEX.Client.Reporting.Main
{
    /// <summary>
    /// The module key is specific to this report, while the gadget description key is the same
    /// shared custom-report key.
    /// </summary>
    [Module("Reporting.Modules.Contact2Report", GadgetDescription="Reporting.Modules.CustomReport")]
    public sealed class CtrlContact2Report
        : CtrlCustomReportingBase
	{
        /* ************************************************************
		 * Properties
		 * ***********************************************************/

        private IClientImpl Server
        {
            get { return ServerProvider.Server; }
        }

        /* ************************************************************
		 * Constructor
		 * ***********************************************************/

        public CtrlContact2Report()
        {
            Initialization.InitSplash();
                
            this.ChangeUILanguage();
            this.InitializeComponent();
        }

		private void InitializeComponent()
		{
			this.SuspendLayout();
			this.ChangeUILanguage();
			this.ResumeLayout();
		}

        /* ************************************************************
         * protected Functions
         * ***********************************************************/

        protected override async Task<CustomReport> CreateReport()
        {
            return await Task.Factory.StartNew(() =>
            {
                // Passes null and an uncancellable default token.
                return this.Server.CustomReport2DB.CreateReport(null, default(CancellationToken));
            });
        }
    } // end sealed class CtrlContact2Report
} // end of namespace
