// Stand-in for the CRM server's entity and transfer types (not served here): the plain data objects that the
// in-memory server (InMemoryServer) stores in its JSON data file and hands to the module.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace PELDEBEX.ServerCluster.Object
{
	/// <summary>Base of bindable objects: SetValue stores a changed value and raises PropertyChanged.</summary>
	[Serializable]
	public abstract class NotifiableObject : INotifyPropertyChanged
	{
		[field: NonSerialized]
		public event PropertyChangedEventHandler PropertyChanged;

		protected bool SetValue<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
		{
			if (EqualityComparer<T>.Default.Equals(field, value))
			{
				return false;
			}
			field = value;
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
			return true;
		}
	}
}

namespace PELDEBEX.ServerCluster.Extension
{
	/// <summary>The extension (custom) fields of an item by field name.</summary>
	public class ObjectExtension
	{
		public IDictionary<string, object> Extensions { get; set; } = new Dictionary<string, object>();
	}
}

namespace PELDEBEX.ServerCluster.MetaData
{
	/// <summary>One extension field of an entity; DataValues are its allowed values (a pick list) or empty for text.</summary>
	public class EntityMeta
	{
		public string Name { get; set; }
		public IList<string> DataValues { get; set; } = new List<string>();
	}
}

namespace PELDEBEX.ServerCluster.Module
{
	public class InfoFloInvoiceContact
	{
		public string FirstName { get; set; }
		public string LastName { get; set; }
		public DateTime CreatedOn { get; set; }
		public bool IsPurchased { get; set; }
		public string ReferrerSite { get; set; }
		public string ReferrerUrl { get; set; }
	}

	/// <summary>An order or signup from an InfoFlo source (Vendor); a signup has no InvoiceNumber.</summary>
	public class InfoFloInvoice
	{
		public Guid Id { get; set; }
		public Guid ContactId { get; set; }
		public InfoFloInvoiceContact Contact { get; set; }
		public string EmailAddress { get; set; }
		public string InvoiceNumber { get; set; }
		public string InvoiceType { get; set; }
		public DateTime Date { get; set; }
		public decimal Tax { get; set; }
		public decimal Total { get; set; }
		public string Currency { get; set; }
		public bool IsRecurrence { get; set; }
		public DateTime? SalesOrderDate { get; set; }
		public string Vendor { get; set; }
		public string ReceiptUrl { get; set; }
		public int Version { get; set; }
		public DateTime Timestamp { get; set; }
	}
}

namespace PELDEBEX.ServerCluster.Reporting
{
	using PELDEBEX.ServerCluster.Search;

	/// <summary>A saved search report: its conditions, options (fields per kind) and column widths.</summary>
	public class Reporting
	{
		public Guid Id { get; set; }
		public string Name { get; set; }
		public string Description { get; set; }
		public Guid AuthorId { get; set; }
		public DateTime CreatedOn { get; set; }
		public DateTime? LastRunOn { get; set; }
		public List<Condition> Conditions { get; set; } = new List<Condition>();
		public SearchOptions Options { get; set; }
		public ReportingLayout Layout { get; set; }
	}

	public class ReportingLayout
	{
		public ResultFieldWidths FieldWidths { get; set; }
	}
}
