// Stand-in for the CRM server's database (not served here): every stored item, loaded from a JSON data file
// (Newtonsoft.Json) and written back to it after each change. The file's shape is StoreData below.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;
using PELDEBEX.ServerCluster.MetaData;
using InfoFloInvoice = PELDEBEX.ServerCluster.Module.InfoFloInvoice;

namespace PELDEBEX.ServerCluster.Client
{
	using Reporting = PELDEBEX.ServerCluster.Reporting.Reporting;

	/// <summary>The data file: one list per kind of item.</summary>
	internal sealed class StoreData
	{
		public List<ServerUser> Users { get; set; } = new List<ServerUser>();
		public List<EntityMeta> ContactMeta { get; set; } = new List<EntityMeta>();
		public List<StoredContact> Contacts { get; set; } = new List<StoredContact>();
		public List<StoredProject> Projects { get; set; } = new List<StoredProject>();
		public List<StoredTask> Tasks { get; set; } = new List<StoredTask>();
		public List<StoredOpportunity> Opportunities { get; set; } = new List<StoredOpportunity>();
		public List<StoredInvoice> Invoices { get; set; } = new List<StoredInvoice>();
		public List<InfoFloInvoice> InfoFloInvoices { get; set; } = new List<InfoFloInvoice>();
		public List<Reporting> Reports { get; set; } = new List<Reporting>();
	}

	/// <summary>A contact with its extension fields (a pick-list field holds a list of strings).</summary>
	internal sealed class StoredContact : Contact
	{
		public Dictionary<string, object> Extensions { get; set; } = new Dictionary<string, object>();
	}

	internal sealed class StoredProject
	{
		public Guid Id { get; set; }
		public string Name { get; set; }
		public string Status { get; set; }
		public Guid OwnerId { get; set; }
		public DateTime StartDate { get; set; }
		public DateTime DueDate { get; set; }
		public decimal Budget { get; set; }
	}

	internal sealed class StoredActivity
	{
		public DateTime On { get; set; }
		public string Type { get; set; }
		public string Note { get; set; }
	}

	internal sealed class StoredTask
	{
		public Guid Id { get; set; }
		public string Subject { get; set; }
		public string Status { get; set; }
		public string Priority { get; set; }
		/// <summary>The user the task is assigned to (and belongs to).</summary>
		public Guid OwnerId { get; set; }
		public Guid ContactId { get; set; }
		public DateTime DueDate { get; set; }
		public List<StoredActivity> Activities { get; set; } = new List<StoredActivity>();
	}

	internal sealed class StoredOpportunity
	{
		public Guid Id { get; set; }
		public string Name { get; set; }
		public string Stage { get; set; }
		public decimal Amount { get; set; }
		public string Currency { get; set; }
		public Guid OwnerId { get; set; }
		public Guid ContactId { get; set; }
		public DateTime CloseDate { get; set; }
		public DateTime ModifiedOn { get; set; }
	}

	internal sealed class StoredInvoice
	{
		public Guid Id { get; set; }
		public string Number { get; set; }
		public string Customer { get; set; }
		public string Status { get; set; }
		public decimal Amount { get; set; }
		public string Currency { get; set; }
		public Guid OwnerId { get; set; }
		public DateTime IssuedOn { get; set; }
	}

	/// <summary>
	/// The loaded data behind one lock. Callers read and change Data inside Read/Write; Write saves the file
	/// afterwards. Items handed out are copies (Copy), so a caller's edits reach the store only through an update.
	/// </summary>
	internal sealed class Store
	{
		private static readonly JsonSerializerSettings s_settings = new JsonSerializerSettings
		{
			Formatting = Formatting.Indented,
			NullValueHandling = NullValueHandling.Ignore,
			DateTimeZoneHandling = DateTimeZoneHandling.RoundtripKind,
			Converters = { new StringEnumConverter() }
		};

		private readonly string m_dataFile;
		private readonly object m_lock = new object();
		private readonly StoreData m_data;

		public Store(string dataFile)
		{
			m_dataFile = dataFile;
			m_data = string.IsNullOrEmpty(dataFile) || !File.Exists(dataFile)
				? new StoreData()
				: JsonConvert.DeserializeObject<StoreData>(File.ReadAllText(dataFile), s_settings) ?? new StoreData();
			foreach (var contact in m_data.Contacts)
			{
				contact.Extensions = NormalizeExtensions(contact.Extensions);
			}
		}

		public T Read<T>(Func<StoreData, T> read)
		{
			lock (m_lock)
			{
				return read(m_data);
			}
		}

		public T Write<T>(Func<StoreData, T> change)
		{
			lock (m_lock)
			{
				var result = change(m_data);
				if (!string.IsNullOrEmpty(m_dataFile))
				{
					File.WriteAllText(m_dataFile, JsonConvert.SerializeObject(m_data, s_settings));
				}
				return result;
			}
		}

		/// <summary>A deep copy through the file's JSON form.</summary>
		public static T Copy<T>(T item)
		{
			return item == null ? item : JsonConvert.DeserializeObject<T>(JsonConvert.SerializeObject(item, s_settings), s_settings);
		}

		/// <summary>Extension values as plain objects: lists become List&lt;string&gt;, JSON scalars their value.</summary>
		public static Dictionary<string, object> NormalizeExtensions(IDictionary<string, object> extensions)
		{
			var result = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
			if (extensions == null)
			{
				return result;
			}
			foreach (var pair in extensions)
			{
				object value = pair.Value;
				if (value is JArray array)
				{
					value = array.Select(t => t.ToString()).ToList();
				}
				else if (value is JValue scalar)
				{
					value = scalar.Value;
				}
				else if (value is IEnumerable<string> list)
				{
					value = list.ToList();
				}
				result[pair.Key] = value;
			}
			return result;
		}

		public static string UserName(StoreData data, Guid userId)
		{
			return data.Users.FirstOrDefault(u => u.Id == userId)?.Name;
		}

		/// <summary>Dates on or before this one are placeholders for "no date".</summary>
		public static readonly DateTime NoDate = new DateTime(1753, 1, 1);

		/// <summary>The stored (UTC) value in local time; a placeholder date stays as it is.</summary>
		public static DateTime Local(DateTime value)
		{
			return value <= NoDate ? value : AsUtc(value).ToLocalTime();
		}

		/// <summary>The value as UTC: a local time is converted, an unspecified one is taken as UTC.</summary>
		public static DateTime AsUtc(DateTime value)
		{
			return value.Kind == DateTimeKind.Local ? value.ToUniversalTime() : DateTime.SpecifyKind(value, DateTimeKind.Utc);
		}
	}

	internal abstract class StoreService
	{
		protected readonly Store m_store;

		protected StoreService(Store store)
		{
			m_store = store;
		}
	}
}
