// Stand-in for the client shell's module framework: base control, module contract and registry,
// shell actions (recorded and logged), entity references and the shell's event args.
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.Extensions.Logging;
using PELDEBEX.Client.Framework.Business;
using PELDEBEX.Client.Framework.Main.BusinessPanel.EventArgs;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.Client.Framework
{
	public class BaseUserControl : UserControl
	{
		public virtual void RegisterHandlers()
		{
		}
	}

	// A shell module: shows its UI (as a dialog, or embedded in a container) and answers actions.
	public interface IModule
	{
		DialogResult ShowUI(bool modal, Control container, bool embedded);

		object PerformAction(string action, object sender, System.EventArgs args);
	}

	public static class ModuleAction
	{
		public const string New = "New";
		public const string Edit = "Edit";
		public const string Get = "Get";
	}

	public static class ModuleId
	{
		public const string AdvanceSearch = "AdvancedSearch";
		public const string SearchOptions = "SearchOptions";
	}

	public sealed class ModuleInfo
	{
		public ModuleInfo(string key, Func<LoadOptionsArgs, IModule> create)
		{
			Key = key;
			m_create = create;
		}

		private readonly Func<LoadOptionsArgs, IModule> m_create;

		public string Key { get; }

		public IModule CreateModule()
		{
			return m_create(null);
		}

		// isMainModule: whether the shell lists the module among its open modules (not stood in).
		public IModule CreateModule(LoadOptionsArgs options, bool isMainModule)
		{
			return m_create(options);
		}
	}

	// The shell's own modules that the dialogs open.
	public sealed class ModuleInfoCollection
	{
		private static readonly ModuleInfoCollection s_instance = new ModuleInfoCollection();
		private readonly Dictionary<string, ModuleInfo> m_modules = new Dictionary<string, ModuleInfo>();

		private ModuleInfoCollection()
		{
			Add(new ModuleInfo(ModuleId.AdvanceSearch, o => new Modules.AdvancedSearchModule()));
			Add(new ModuleInfo(ModuleId.SearchOptions, o => new Modules.SearchOptionsModule()));
			Add(new ModuleInfo("Contact", o => new Modules.ContactSearchModule(o)));
		}

		private void Add(ModuleInfo info)
		{
			m_modules.Add(info.Key, info);
		}

		public static ModuleInfoCollection InstanceOf()
		{
			return s_instance;
		}

		public ModuleInfo this[string key]
		{
			get
			{
				if (!m_modules.TryGetValue(key, out var info))
				{
					throw new KeyNotFoundException("No shell module with key '" + key + "'.");
				}
				return info;
			}
		}
	}

	public static class ActionConst
	{
		public const string EntityFindUp = "EntityFindUp";
		public const string SelectItems = "SelectItems";
	}

	public sealed class ShellAction
	{
		public object Target { get; set; }
		public string Action { get; set; }
		public object Sender { get; set; }
		public System.EventArgs Args { get; set; }
	}

	// Shell actions: each is recorded (Performed) and logged; a module target performs it.
	public static class Actions
	{
		private static readonly ILogger s_logger = AppLogger.CreateLogger(typeof(Actions));
		private static readonly List<ShellAction> s_performed = new List<ShellAction>();

		public static IList<ShellAction> Performed
		{
			get
			{
				lock (s_performed)
				{
					return s_performed.ToArray();
				}
			}
		}

		public static void ClearPerformed()
		{
			lock (s_performed)
			{
				s_performed.Clear();
			}
		}

		public static object PerformAction(object target, string action, object sender, System.EventArgs args)
		{
			lock (s_performed)
			{
				s_performed.Add(new ShellAction { Target = target, Action = action, Sender = sender, Args = args });
			}
			s_logger.LogInformation("Shell action {Action} on {Target} from {Sender} ({Args})", action, target, sender?.GetType().Name, args?.GetType().Name);
			return target is IModule module ? module.PerformAction(action, sender, args) : null;
		}
	}
}

namespace PELDEBEX.Client.Framework.Business
{
	public enum EntityType
	{
		Contact
	}

	public enum AccessRight
	{
		Read,
		Write
	}

	public interface IEntityItem
	{
		EntityType EntityType { get; }
		Guid Id { get; }
	}

	public sealed class EntityItem : IEntityItem
	{
		public EntityItem(EntityType entityType, Guid id, string name)
		{
			EntityType = entityType;
			Id = id;
			Name = name;
		}

		public EntityType EntityType { get; }
		public Guid Id { get; }
		public string Name { get; }

		public override string ToString()
		{
			return Name;
		}
	}

	// A reference to one stored item.
	public sealed class Entity
	{
		public Entity(EntityType type, Guid id)
		{
			Type = type;
			Id = id;
		}

		public EntityType Type { get; }
		public Guid Id { get; }
	}
}

namespace PELDEBEX.Client.Framework.Default.EventArgs
{
	public class ParameterEventArgs<T> : System.EventArgs
	{
		public ParameterEventArgs(T value)
		{
			Value = value;
		}

		public T Value { get; }
	}
}

namespace PELDEBEX.Client.Framework.Main.BusinessPanel.EventArgs
{
	using PELDEBEX.Client.Framework.Business;

	public class SelectItemsArgs : System.EventArgs
	{
		public SelectItemsArgs(EntityType entityType, IList<IEntityItem> items)
		{
			EntityType = entityType;
			Items = items;
		}

		public EntityType EntityType { get; }
		public IList<IEntityItem> Items { get; }
	}

	// How a business module is opened (the contact search stand-in reads MultiSelect only).
	public class LoadOptionsArgs : System.EventArgs
	{
		public LoadOptionsArgs(bool multiSelect, bool asDialog, bool showSelectButton, bool showNewButton, bool showPreview)
		{
			MultiSelect = multiSelect;
		}

		public bool MultiSelect { get; }
	}
}

namespace PELDEBEX.Client.Framework.Main.Shell.EventArgs
{
	public class ShowNavBarItemArgs : System.EventArgs
	{
		public ShowNavBarItemArgs(string navBarItem)
		{
			NavBarItem = navBarItem;
		}

		public string NavBarItem { get; }

		public override string ToString()
		{
			return NavBarItem;
		}
	}
}

namespace PELDEBEX.Client.Framework.Main.Shell.Types
{
	using PELDEBEX.Client.Framework.Business;

	public static class Utils
	{
		// The shell's navigation bar item that lists items of the given entity type.
		public static string ConvertEntityType(EntityType entityType)
		{
			return entityType.ToString();
		}
	}
}
