/*
 * Localizes its UI when constructed and builds its report by having the server's invoice report
 * store create one in a separately started task.
 */
using System;
using Microsoft.Extensions.Logging;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraReports.UI;
using PELDEBEX.Client.Access.Proxy;
using PELDEBEX.Client.Framework.Attributes;
using PELDEBEX.ServerCluster.Client;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.Client.Reporting.Main;

[Module("Reporting.Modules.InvoiceReport", GadgetDescription = "Reporting.Modules.CustomReport")]
public sealed class CtrlInvoiceReport : CtrlCustomReportingBase
{
    private IClientImpl Server => ServerProvider.Server;

    public CtrlInvoiceReport()
    {
        InitializeLocalization();
    }

    private void InitializeLocalization()
    {
        // Suspending layout lets the relabelled controls lay out once, at ResumeLayout.
        SuspendLayout();
        ChangeUILanguage();
        ResumeLayout();
    }

    protected override async Task<CustomReport> CreateReport()
    {
        // The blocking server call runs in its own task so the caller is not held up;
        // ConfigureAwait(true) resumes on the captured context, usually the UI thread, so callers
        // may touch controls with the result.
        return await Task.Factory.StartNew(
            () =>
                Server.InvoiceReportDB.CreateReport(null, default(CancellationToken))
        ).ConfigureAwait(true);
    }
}
