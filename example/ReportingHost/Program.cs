using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using PELDEBEX.Client.Access.Proxy;
using PELDEBEX.Client.Framework.Attributes;
using PELDEBEX.ServerCluster.Client;

namespace ReportingHost
{
	/// <summary>
	/// The start: does the client shell's part and no more. Connects the server replacement on a data file, logs a user
	/// in, creates the module whose [Module] key is given and docks it in a window that is the shell's main form.
	/// </summary>
	public static class Program
	{
		[STAThread]
		public static int Main(string[] args)
		{
			if (args.Length < 2)
			{
				Console.Error.WriteLine("usage: ReportingHost.exe <module key> <data file> [user name]");
				return 2;
			}
			Application.EnableVisualStyles();
			Application.Run(Open(args[0], args[1], args.Length > 2 ? args[2] : null));
			return 0;
		}

		/// <summary>
		/// Opens the module with the given key in a new main form (not yet shown).
		/// </summary>
		public static Form Open(string moduleKey, string dataFile, string userName = null)
		{
			ServerProvider.Server = new InMemoryServer(dataFile);
			var users = ServerProvider.Server.UserDB.ReadAll();
			var user = userName == null ? users.FirstOrDefault() : users.FirstOrDefault(u => u.Name == userName);
			if (user == null)
			{
				throw new ArgumentException("No such user: " + userName);
			}
			PELDEBEX.Client.Global.Global.LoginUserId = user.Id;

			var moduleType = typeof(PELDEBEX.Client.Reporting.Main.CtrlMain).Assembly.GetTypes()
				.FirstOrDefault(t => t.GetCustomAttribute<ModuleAttribute>()?.Key == moduleKey);
			if (moduleType == null)
			{
				throw new ArgumentException("No module has the key " + moduleKey);
			}

			var form = new Form { Text = moduleKey, Width = 1600, Height = 900, StartPosition = FormStartPosition.CenterScreen };
			PELDEBEX.Client.Global.Global.FrmMain = form;
			var module = (Control)Activator.CreateInstance(moduleType);
			module.Dock = DockStyle.Fill;
			form.Controls.Add(module);
			return form;
		}
	}
}
