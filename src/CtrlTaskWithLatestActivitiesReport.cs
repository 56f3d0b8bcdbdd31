using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using PELDEBEX.Client.Access.Proxy;
using PELDEBEX.Client.Framework.Attributes;
using PELDEBEX.ServerCluster.Client;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.Client.Reporting.Main
{
    /// <summary>
    /// Centralized control that holds lifecycle of generating the report, displaying a progress and error,
    /// and provides a framework for "grouping" data and passing it to a report
    /// </summary>
    [Module("Reporting.Modules.TaskWithLatestActivitiesReport", GadgetDescription = "Reporting.Modules.CustomReport")]
    public sealed class CtrlTaskWithLatestActivitiesReport : CtrlCustomReporting<TaskWithLatestActivitiesReport>
    {
        /// <summary>
        /// Read from the provider on each access instead of stored, so a report always goes to the
        /// current server connection.
        /// </summary>
        private IClientImpl Server
        {
            get { return ServerProvider.Server; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CtrlTaskWithLatestActivitiesReport"/> class.
        /// </summary>
        public CtrlTaskWithLatestActivitiesReport()
        {
            ChangeUILanguage();

            SuspendLayout();

            // The first grid column is widened to 220 pixels; this relies on the base control
            // having created the grid columns before this constructor runs.
            m_gridView.Columns[0].Width = 220;

            ResumeLayout();
        }


        /// <summary>
        /// Allows derived control to handle creation of the report (completely). This operation is asynchronous anyway, thus allowing us to use
        /// async/await and straightforward code
        /// </summary>
        /// <returns></returns>
        protected override async Task<IList<TaskWithLatestActivitiesReport>> CreateReport()
        {
            // Runs the blocking server request on a pool thread so the UI stays responsive; with
            // CancellationToken.None the request cannot be cancelled once it has started.
            return await Task.Factory.StartNew(() => Server.CustomReportDB.CreateTaskWithLatestActivitiesReport(null, CancellationToken.None));
        }
    }
}
