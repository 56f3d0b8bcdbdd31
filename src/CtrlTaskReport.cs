using System;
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
    [Module("Reporting.Modules.TaskReport", GadgetDescription = "Reporting.Modules.CustomReport")]
    public sealed class CtrlTaskReport : CtrlCustomReportingBase
    {
        /// <summary>
        /// The server is read through the provider on every access rather than cached, so each
        /// report request uses whatever connection the provider currently holds.
        /// </summary>
        private IClientImpl Server
        {
            get { return ServerProvider.Server; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CtrlTaskReport"/> class.
        /// </summary>
        public CtrlTaskReport()
        {
            // Layout is suspended so the language change applies to the controls without relayout
            // after each text update.
            SuspendLayout();

            ChangeUILanguage();

            ResumeLayout();
        }


        /// <summary>
        /// Allows derived control to handle creation of the report (completely). This operation is asynchronous anyway, thus allowing us to use
        /// async/await and straightforward code
        /// </summary>
        /// <returns></returns>
        protected override async Task<CustomReport> CreateReport()
        {
            // The server call blocks, so it runs on a pool thread to keep the UI responsive;
            // passing CancellationToken.None means the request cannot be cancelled once started.
            return await Task.Factory.StartNew(() => Server.TaskReportDB.CreateReport(null, CancellationToken.None));
        }
    }
}
