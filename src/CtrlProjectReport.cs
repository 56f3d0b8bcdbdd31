/*
 * A project report module whose report comes from the server's project report store, built on a
 * thread-pool task so the caller awaits rather than blocks. Here the UI language is applied before
 * InitializeComponent, which only suspends and resumes layout.
 */
using PELDEBEX.Client.Access.Proxy;
using PELDEBEX.Client.Framework.Attributes;
using PELDEBEX.ServerCluster.Client;

namespace PELDEBEX.Client.Reporting.Main
{
	[Module( "Reporting.Modules.ProjectReport", GadgetDescription = "Reporting.Modules.CustomReport" )]
	public sealed class CtrlProjectReport : CtrlCustomReportingBase
	{
		IClientImpl Server { get => ServerProvider.Server; }

		public CtrlProjectReport()
		{
			ChangeUILanguage();
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			SuspendLayout();
			ResumeLayout();
		}

		protected override async System.Threading.Tasks.Task<CustomReport> CreateReport() => await System.Threading.Tasks.Task.Factory.StartNew( () => Server.ProjectReportDB.CreateReport() );
	}
}
