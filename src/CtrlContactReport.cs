/*
 * A contact report module: its CreateReport override asks the server's contact report store for a
 * report on a thread-pool task, so the caller awaits rather than blocks. Construction only applies
 * the UI language inside suspended layout.
 */
using PELDEBEX.Client.Access.Proxy;
using PELDEBEX.Client.Framework.Attributes;
using PELDEBEX.ServerCluster.Client;

namespace PELDEBEX.Client.Reporting.Main
{
	[Module( "Reporting.Modules.ContactReport", GadgetDescription = "Reporting.Modules.CustomReport" )]
	public sealed class CtrlContactReport : CtrlCustomReportingBase
	{
		IClientImpl Server { get => ServerProvider.Server; }

		public CtrlContactReport()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			SuspendLayout();
			ChangeUILanguage();
			ResumeLayout();
		}

		/// <summary>
		/// Server is read inside the task, so ServerProvider.Server is resolved on the worker
		/// thread when the task runs.
		/// </summary>
		protected override async System.Threading.Tasks.Task<CustomReport> CreateReport() => await System.Threading.Tasks.Task.Factory.StartNew( () => Server.ContactReportDB.CreateReport() );
	}
}
