// Stand-in for the CRM server (not served here): InMemoryServer implements IClientImpl over the in-memory store
// (Store.cs) loaded from a JSON data file; every save, update and delete is written back to that file.
using System;
using PELDEBEX.Client.Access.Proxy;
using System.Collections.Generic;
using System.Linq;
using PELDEBEX.ServerCluster.Extension;
using PELDEBEX.ServerCluster.MetaData;
using PELDEBEX.ServerCluster.Search;
using InfoFloInvoice = PELDEBEX.ServerCluster.Module.InfoFloInvoice;

namespace PELDEBEX.ServerCluster.Client
{
	using Reporting = PELDEBEX.ServerCluster.Reporting.Reporting;

	public sealed class InMemoryServer : IClientImpl
	{
		/// <param name="dataFile">The JSON data file; null or a missing file starts an empty store (created on the first change).</param>
		public InMemoryServer(string dataFile)
		{
			var store = new Store(dataFile);
			ContactReportDB = new ReportService(store, Reports.Contacts);
			CustomReport1DB = new ReportService(store, Reports.Signups);
			CustomReport2DB = new ReportService(store, Reports.ContactActivity);
			ProjectReportDB = new ReportService(store, Reports.Projects);
			InvoiceReportDB = new ReportService(store, Reports.Invoices);
			TaskReportDB = new ReportService(store, Reports.Tasks);
			OpportunityReportDB = new OpportunityReportService(store);
			CustomReportDB = new CustomReportService(store);
			ContactMetaDB = new ContactMetaService(store);
			ContactDB = new ContactService(store);
			InfoFloInvoiceDB = new InfoFloInvoiceService(store);
			ReportingDB = new ReportingService(store);
			SearchService = new SearchService(store);
			UserDB = new UserService(store);
		}

		public IReportDB ContactReportDB { get; }
		public IReportDB CustomReport1DB { get; }
		public IReportDB CustomReport2DB { get; }
		public IReportDB ProjectReportDB { get; }
		public IReportDB InvoiceReportDB { get; }
		public IReportDB TaskReportDB { get; }
		public IOpportunityReportDB OpportunityReportDB { get; }
		public ICustomReportDB CustomReportDB { get; }
		public IContactMetaDB ContactMetaDB { get; }
		public IContactDB ContactDB { get; }
		public IInfoFloInvoiceDB InfoFloInvoiceDB { get; }
		public IReportingDB ReportingDB { get; }
		public ISearchService SearchService { get; }
		public IUserDB UserDB { get; }
	}

	internal sealed class UserService : StoreService, IUserDB
	{
		public UserService(Store store) : base(store)
		{
		}

		public IList<ServerUser> ReadAll()
		{
			return m_store.Read(data => Store.Copy(data.Users));
		}
	}

	internal sealed class ContactMetaService : StoreService, IContactMetaDB
	{
		public ContactMetaService(Store store) : base(store)
		{
		}

		public IList<EntityMeta> LoadAll()
		{
			return m_store.Read(data => Store.Copy(data.ContactMeta));
		}
	}

	internal sealed class ContactService : StoreService, IContactDB
	{
		public ContactService(Store store) : base(store)
		{
		}

		/// <summary>
		/// The contact with every extension field of the contact meta (null where unset; a pick-list field,
		/// one with DataValues, as an IList&lt;string&gt;), plus any other stored extension field.
		/// </summary>
		private static ContactLong ToContactLong(StoreData data, StoredContact stored)
		{
			var extensions = Store.NormalizeExtensions(stored.Extensions);
			foreach (var meta in data.ContactMeta)
			{
				extensions.TryGetValue(meta.Name, out var value);
				if (meta.DataValues != null && meta.DataValues.Count > 0 && value is string text)
				{
					value = text.Split(PELDEBEX.Client.Global.Global.ComboCustomFieldSeparatorChar).Where(v => v.Length > 0).ToList();
				}
				extensions[meta.Name] = value;
			}
			var contact = new Contact
			{
				Id = stored.Id,
				FirstName = stored.FirstName,
				LastName = stored.LastName,
				EmailAddress = stored.EmailAddress,
				CreatedOn = stored.CreatedOn,
				ModifiedOn = stored.ModifiedOn,
				OwnerId = stored.OwnerId
			};
			return new ContactLong { Contact = contact, Extension = new ObjectExtension { Extensions = extensions } };
		}

		public ContactLong Read(Guid id)
		{
			return m_store.Read(data =>
			{
				var stored = data.Contacts.FirstOrDefault(c => c.Id == id) ?? throw new KeyNotFoundException($"Contact {id} does not exist.");
				return ToContactLong(data, stored);
			});
		}

		public IList<ContactLong> ReadAll()
		{
			return m_store.Read(data => data.Contacts.Select(c => ToContactLong(data, c)).ToList());
		}

		/// <summary>Stores the names, e-mail, owner and extension fields; ModifiedOn becomes now. CreatedOn stays.</summary>
		public void Update(ContactLong contact)
		{
			if (contact?.Contact == null)
			{
				throw new ArgumentNullException(nameof(contact));
			}
			m_store.Write(data =>
			{
				var stored = data.Contacts.FirstOrDefault(c => c.Id == contact.Contact.Id) ?? throw new KeyNotFoundException($"Contact {contact.Contact.Id} does not exist.");
				stored.FirstName = contact.Contact.FirstName;
				stored.LastName = contact.Contact.LastName;
				stored.EmailAddress = contact.Contact.EmailAddress;
				stored.OwnerId = contact.Contact.OwnerId;
				stored.ModifiedOn = DateTime.UtcNow;
				if (contact.Extension?.Extensions != null)
				{
					stored.Extensions = Store.NormalizeExtensions(contact.Extension.Extensions);
				}
				return stored;
			});
		}
	}

	/// <summary>
	/// InfoFlo orders and signups. LoadAll's date bounds are whole days, both ends included: SalesOrderDate is
	/// compared as stored (its date part), the contact's CreatedOn (UTC) by its local date.
	/// </summary>
	internal sealed class InfoFloInvoiceService : StoreService, IInfoFloInvoiceDB
	{
		public const string All = "All";

		public InfoFloInvoiceService(Store store) : base(store)
		{
		}

		private IList<string> AllAndDistinct(Func<InfoFloInvoice, string> value)
		{
			return m_store.Read(data => new[] { All }
				.Concat(data.InfoFloInvoices.Select(value).Where(v => !string.IsNullOrWhiteSpace(v)).Distinct(StringComparer.OrdinalIgnoreCase).OrderBy(v => v))
				.ToList());
		}

		public IList<string> LoadVendors()
		{
			return AllAndDistinct(i => i.Vendor);
		}

		public IList<string> LoadInvoiceTypes()
		{
			return AllAndDistinct(i => i.InvoiceType);
		}

		private static bool Matches(string filter, string value)
		{
			return string.IsNullOrEmpty(filter) || string.Equals(filter, All, StringComparison.OrdinalIgnoreCase)
				|| string.Equals(filter, value, StringComparison.OrdinalIgnoreCase);
		}

		private static bool InDays(DateTime? value, DateTime? from, DateTime? to)
		{
			if (from == null && to == null)
			{
				return true;
			}
			return value != null && (from == null || value.Value.Date >= from.Value.Date) && (to == null || value.Value.Date <= to.Value.Date);
		}

		public IList<InfoFloInvoice> LoadAll(string vendor, string invoiceType, DateTime? orderFrom, DateTime? orderTo, DateTime? createdOnFrom, DateTime? createdOnTo, bool showInvoice)
		{
			return m_store.Read(data => Store.Copy(data.InfoFloInvoices
				.Where(i => Matches(vendor, i.Vendor) && Matches(invoiceType, i.InvoiceType))
				.Where(i => InDays(i.SalesOrderDate, orderFrom, orderTo))
				.Where(i => InDays(i.Contact == null ? (DateTime?)null : Store.Local(i.Contact.CreatedOn), createdOnFrom, createdOnTo))
				.Where(i => string.IsNullOrWhiteSpace(i.InvoiceNumber) != showInvoice)
				.OrderBy(i => i.SalesOrderDate)
				.ToList()));
		}

		/// <summary>
		/// Stores the fields the invoice dialog edits (contact, e-mail, number, type, date, amounts, currency,
		/// recurrence); SalesOrderDate, Vendor and ReceiptUrl stay as stored unless given. Refuses an unknown invoice or
		/// a stale Version. Returns the stored copy with Version + 1 and a new Timestamp.
		/// </summary>
		public InfoFloInvoice Update(InfoFloInvoice invoice)
		{
			if (invoice == null)
			{
				throw new ArgumentNullException(nameof(invoice));
			}
			return m_store.Write(data =>
			{
				var stored = data.InfoFloInvoices.FirstOrDefault(i => i.Id == invoice.Id) ?? throw new KeyNotFoundException("The invoice no longer exists on the server.");
				if (stored.Version != invoice.Version)
				{
					throw new InvalidOperationException($"The invoice was changed by someone else (version {stored.Version}, yours {invoice.Version}). Search again and redo your changes.");
				}
				stored.ContactId = invoice.ContactId;
				stored.Contact = invoice.ContactId == Guid.Empty && invoice.Contact != null && string.IsNullOrEmpty(invoice.Contact.FirstName) && string.IsNullOrEmpty(invoice.Contact.LastName)
					? null
					: Store.Copy(invoice.Contact);
				stored.EmailAddress = invoice.EmailAddress;
				stored.InvoiceNumber = invoice.InvoiceNumber;
				stored.InvoiceType = invoice.InvoiceType;
				stored.Date = invoice.Date;
				stored.Tax = invoice.Tax;
				stored.Total = invoice.Total;
				stored.Currency = invoice.Currency;
				stored.IsRecurrence = invoice.IsRecurrence;
				stored.SalesOrderDate = invoice.SalesOrderDate ?? stored.SalesOrderDate;
				stored.Vendor = invoice.Vendor ?? stored.Vendor;
				stored.ReceiptUrl = invoice.ReceiptUrl ?? stored.ReceiptUrl;
				stored.Version++;
				stored.Timestamp = DateTime.UtcNow;
				return Store.Copy(stored);
			});
		}
	}

	/// <summary>Saved search reports. Save gives a new Id and CreatedOn; Update keeps the stored Id, author and CreatedOn.</summary>
	internal sealed class ReportingService : StoreService, IReportingDB
	{
		public ReportingService(Store store) : base(store)
		{
		}

		private static Reporting Find(StoreData data, Guid id)
		{
			return data.Reports.FirstOrDefault(r => r.Id == id) ?? throw new KeyNotFoundException("The report no longer exists on the server.");
		}

		public IList<Reporting> ReadAll()
		{
			return m_store.Read(data => Store.Copy(data.Reports));
		}

		public Reporting Read(Guid id)
		{
			return m_store.Read(data => Store.Copy(Find(data, id)));
		}

		public Reporting Save(Reporting reporting)
		{
			return m_store.Write(data =>
			{
				var stored = Store.Copy(reporting);
				stored.Id = Guid.NewGuid();
				stored.CreatedOn = DateTime.UtcNow;
				data.Reports.Add(stored);
				return Store.Copy(stored);
			});
		}

		public Reporting Update(Reporting reporting)
		{
			return m_store.Write(data =>
			{
				var old = Find(data, reporting.Id);
				var stored = Store.Copy(reporting);
				stored.AuthorId = old.AuthorId;
				stored.CreatedOn = old.CreatedOn;
				data.Reports[data.Reports.IndexOf(old)] = stored;
				return Store.Copy(stored);
			});
		}

		public void Delete(Guid id)
		{
			m_store.Write(data => data.Reports.Remove(Find(data, id)));
		}
	}
}
