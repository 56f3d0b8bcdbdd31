// Stand-in for the CRM server's search (not served here): evaluates a SearchRequest's conditions over the items
// in InMemoryServer's store and returns, per result kind, the fields the request's options name.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using PELDEBEX.ServerCluster.Search;

namespace PELDEBEX.ServerCluster.Client
{
	/// <summary>
	/// For each kind that a top-level condition names (its Type flags), the items of that kind meeting every condition
	/// naming it, visible to Options.UserId (items owned by that user or by nobody), at most PageSize (0 = no limit).
	/// A condition compares the text of the field (FieldSchema name, any case) with Value (or ValueId) ignoring case:
	/// Contains or Is (equals). Dates compare as local "yyyy-MM-dd HH:mm", numbers in invariant form. A field unknown
	/// for the kind matches nothing. A group condition holds when all its children hold on the same item. Dates on or
	/// before 1753-01-01 (placeholders) come back as null.
	/// </summary>
	internal sealed class SearchService : StoreService, ISearchService
	{
		public SearchService(Store store) : base(store)
		{
		}

		public SearchResponse Search(SearchRequest request)
		{
			var conditions = request?.AdvancedSearch?.Conditions ?? new List<Condition>();
			var options = request?.SearchOptions ?? new SearchOptions();
			var response = new SearchResponse();
			m_store.Read(data =>
			{
				foreach (ResultType kind in Enum.GetValues(typeof(ResultType)))
				{
					var kindConditions = conditions.Where(c => (c.Type & kind) != 0).ToList();
					if (kindConditions.Count == 0)
					{
						continue;
					}
					var fieldNames = options.FieldNames != null && options.FieldNames.TryGetValue(kind, out var names) && names != null
						? names
						: FieldSchema.Fields.Where(f => f.Kind == kind).Select(f => f.Field).ToList();
					var items = Items(data, kind)
						.Where(i => i.OwnerId == Guid.Empty || i.OwnerId == options.UserId)
						.Where(i => kindConditions.All(c => Holds(c, kind, i.Fields)));
					if (options.PageSize > 0)
					{
						items = items.Take(options.PageSize);
					}
					var result = new SearchResult { Type = kind };
					foreach (var item in items)
					{
						var row = new Result();
						foreach (var name in fieldNames)
						{
							item.Fields.TryGetValue(name, out var value);
							row.Fields.Add(new ResultField { Name = name, Value = value });
						}
						result.Results.Add(row);
					}
					response.SearchResults[kind] = result;
				}
				return response;
			});
			return response;
		}

		private static bool Holds(Condition condition, ResultType kind, IDictionary<string, object> fields)
		{
			if (condition.IsGroupCondition)
			{
				return (condition.GroupConditions ?? new List<Condition>()).All(c => Holds(c, kind, fields));
			}
			var def = FieldSchema.Find(kind, condition.Field);
			if (def == null)
			{
				return false;
			}
			fields.TryGetValue(def.Field, out var value);
			var text = Text(value);
			var wanted = condition.Value != null ? Text(condition.Value) : condition.ValueId.ToString();
			return condition.Operator == ConditionOperator.Is
				? string.Equals(text, wanted, StringComparison.OrdinalIgnoreCase)
				: text.IndexOf(wanted, StringComparison.OrdinalIgnoreCase) >= 0;
		}

		private static string Text(object value)
		{
			switch (value)
			{
				case null:
					return string.Empty;
				case DateTime date:
					return date.ToString("yyyy-MM-dd HH:mm", CultureInfo.InvariantCulture);
				case IFormattable formattable:
					return formattable.ToString(null, CultureInfo.InvariantCulture);
				default:
					return value.ToString();
			}
		}

		private sealed class Item
		{
			public Guid OwnerId;
			public IDictionary<string, object> Fields;
		}

		private static Item Make(Guid ownerId, params (string Name, object Value)[] fields)
		{
			var values = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
			foreach (var field in fields)
			{
				values[field.Name] = !(field.Value is DateTime date) ? field.Value : date <= Store.NoDate ? null : (object)Store.Local(date);
			}
			return new Item { OwnerId = ownerId, Fields = values };
		}

		/// <summary>The items of a kind with the values of their FieldSchema fields (dates in local time, placeholders null).</summary>
		private static IEnumerable<Item> Items(StoreData data, ResultType kind)
		{
			switch (kind)
			{
				case ResultType.Contact:
					return data.Contacts.Select(c => Make(c.OwnerId,
						("FirstName", c.FirstName), ("LastName", c.LastName), ("EmailAddress", c.EmailAddress),
						("Product", ListText(c, "Product")), ("Code", ListText(c, "Code")),
						("ReferrerSite", c.Extensions.TryGetValue("ReferrerSite", out var site) ? site?.ToString() : null),
						("CreatedOn", c.CreatedOn), ("ModifiedOn", c.ModifiedOn)));
				case ResultType.Project:
					return data.Projects.Select(p => Make(p.OwnerId,
						("Name", p.Name), ("Status", p.Status), ("StartDate", p.StartDate), ("DueDate", p.DueDate), ("Budget", p.Budget)));
				case ResultType.Task:
					return data.Tasks.Select(t => Make(t.OwnerId,
						("Subject", t.Subject), ("Status", t.Status), ("Priority", t.Priority), ("AssignedTo", Store.UserName(data, t.OwnerId)),
						("DueDate", t.DueDate), ("Activities", t.Activities.Count)));
				case ResultType.Opportunity:
					return data.Opportunities.Select(o => Make(o.OwnerId,
						("Name", o.Name), ("Stage", o.Stage), ("Amount", o.Amount), ("Currency", o.Currency),
						("CloseDate", o.CloseDate), ("ModifiedOn", o.ModifiedOn)));
				case ResultType.Invoice:
					return data.Invoices.Select(i => Make(i.OwnerId,
						("Number", i.Number), ("Customer", i.Customer), ("Status", i.Status), ("Amount", i.Amount),
						("Currency", i.Currency), ("IssuedOn", i.IssuedOn)));
				default:
					return Enumerable.Empty<Item>();
			}
		}

		private static string ListText(StoredContact contact, string field)
		{
			return contact.Extensions.TryGetValue(field, out var value) && value is IEnumerable<string> values ? string.Join(", ", values) : value?.ToString();
		}
	}
}
