// Stand-in for the client's cached data access: users, permissions and contacts, read from the
// server that ServerProvider holds.
using System;
using System.Collections.Generic;
using System.Linq;
using PELDEBEX.Client.Access.Proxy;
using PELDEBEX.Client.Framework.Business;
using PELDEBEX.ServerCluster.Client;

namespace PELDEBEX.Client.Access.Cache.Shared
{
	public class UserShort
	{
		public Guid Id { get; set; }
		public string Name { get; set; }
	}

	public class UserItem : UserShort
	{
		public override string ToString()
		{
			return Name;
		}
	}

	public static class UserDB
	{
		public static IList<UserItem> ReadAll()
		{
			return ServerProvider.Server.UserDB.ReadAll()
				.Select(u => new UserItem { Id = u.Id, Name = u.Name })
				.ToList();
		}
	}

	public static class PermissionDB
	{
		// Whether the login user may run reports as another user.
		public static bool AllowRunAs()
		{
			var user = ServerProvider.Server.UserDB.ReadAll().FirstOrDefault(u => u.Id == Global.Global.LoginUserId);
			return user != null && user.AllowRunAs;
		}

		// Anyone may read a report; only its author may change it.
		public static bool IsAuthorized(PELDEBEX.ServerCluster.Reporting.Reporting report, AccessRight right)
		{
			if (report == null)
			{
				return false;
			}
			return right == AccessRight.Read || report.AuthorId == Global.Global.LoginUserId;
		}
	}

	public static class ContactDB
	{
		public static ContactLong Read(Guid id)
		{
			return ServerProvider.Server.ContactDB.Read(id);
		}
	}

	public static class CommonDB
	{
		// The stored item the reference names, or null when there is none.
		public static IEntityItem GetEntityItem(Entity entity)
		{
			if (entity.Type != EntityType.Contact)
			{
				return null;
			}
			var contact = ServerProvider.Server.ContactDB.ReadAll().FirstOrDefault(c => c.Contact.Id == entity.Id);
			return contact == null ? null : new EntityItem(EntityType.Contact, entity.Id, contact.Contact.FirstName + " " + contact.Contact.LastName);
		}
	}
}
