/*
 * Keeps organiser lists, their items and events in SQLite through one connection, and raises a
 * matching .NET event after each insert, update or delete. All database calls across every
 * instance of the class are serialised on one static lock, and events are raised after that lock
 * is released. Default content is seeded from JSON: lists with their items in document order, then
 * a final notes list; events are seeded by a separate call. Deleting a list or item only sets its
 * Deleted flag and saves it through the update path, so the list queries filter on that flag.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using SQLite.Net;

using PreparingForBirth.Shared.Models.MyOrganiser;

namespace PreparingForBirth.Shared.Respositories
{
	public class MyOrganiserRepository
	{
		#region Properties

		/// <summary>
		/// Static, so repositories built on different connections still take turns on the same
		/// lock.
		/// </summary>
		static readonly object Locker = new object();

		private readonly SQLiteConnection _connection;

		#endregion

		#region Constructors

		public MyOrganiserRepository (SQLiteConnection connection)
		{
			_connection = connection;

			// CreateTable leaves an existing table and its rows in place, so building a second
			// repository on the same database keeps stored data.
			lock (Locker) {
				_connection.CreateTable<MyOrganiserList> ();
				_connection.CreateTable<MyOrganiserListItem> ();
				_connection.CreateTable<MyOrganiserEvent> ();
			}		
		}
	
		#endregion

		#region Events	
	
		public event EventHandler<RepositoryEventArgs<MyOrganiserList>> ListCreated;

		public event EventHandler<RepositoryEventArgs<MyOrganiserList>> ListDeleted;

		public event EventHandler<RepositoryEventArgs<MyOrganiserList>> ListUpdated;

		public event EventHandler<RepositoryEventArgs<MyOrganiserListItem>> ListItemCreated;

		public event EventHandler<RepositoryEventArgs<MyOrganiserListItem>> ListItemDeleted;

		public event EventHandler<RepositoryEventArgs<MyOrganiserListItem>> ListItemUpdated;

		public event EventHandler<RepositoryEventArgs<MyOrganiserEvent>> EventCreated;

		public event EventHandler<RepositoryEventArgs<MyOrganiserEvent>> EventUpdated;

		public event EventHandler<RepositoryEventArgs<MyOrganiserEvent>> EventDeleted;

		/// <summary>
		/// Each raiser copies the delegate to a local first, so a handler removed between the null
		/// check and the call cannot cause a null reference.
		/// </summary>
		protected virtual void OnEventCreated (RepositoryEventArgs<MyOrganiserEvent> e)
		{
			EventHandler<RepositoryEventArgs<MyOrganiserEvent>> handler = EventCreated;
			if (handler != null)
				handler (this, e);
		}

		protected virtual void OnEventUpdated (RepositoryEventArgs<MyOrganiserEvent> e)
		{
			EventHandler<RepositoryEventArgs<MyOrganiserEvent>> handler = EventUpdated;
			if (handler != null)
				handler (this, e);
		}

		protected virtual void OnEventDeleted (RepositoryEventArgs<MyOrganiserEvent> e)
		{
			EventHandler<RepositoryEventArgs<MyOrganiserEvent>> handler = EventDeleted;
			if (handler != null)
				handler (this, e);
		}

		protected virtual void OnListCreated (RepositoryEventArgs<MyOrganiserList> e)
		{
			EventHandler<RepositoryEventArgs<MyOrganiserList>> handler = ListCreated;
			if (handler != null)
				handler (this, e);
		}

		protected virtual void OnListDeleted (RepositoryEventArgs<MyOrganiserList> e)
		{
			EventHandler<RepositoryEventArgs<MyOrganiserList>> handler = ListDeleted;
			if (handler != null)
				handler (this, e);
		}

		protected virtual void OnListUpdated (RepositoryEventArgs<MyOrganiserList> e)
		{
			EventHandler<RepositoryEventArgs<MyOrganiserList>> handler = ListUpdated;
			if (handler != null)
				handler (this, e);
		}

		protected virtual void OnListItemCreated (RepositoryEventArgs<MyOrganiserListItem> e)
		{
			EventHandler<RepositoryEventArgs<MyOrganiserListItem>> handler = ListItemCreated;
			if (handler != null)
				handler (this, e);
		}

		protected virtual void OnListItemDeleted (RepositoryEventArgs<MyOrganiserListItem> e)
		{
			EventHandler<RepositoryEventArgs<MyOrganiserListItem>> handler = ListItemDeleted;
			if (handler != null)
				handler (this, e);
		}

		protected virtual void OnListItemUpdated (RepositoryEventArgs<MyOrganiserListItem> e)
		{
			EventHandler<RepositoryEventArgs<MyOrganiserListItem>> handler = ListItemUpdated;
			if (handler != null)
				handler (this, e);
		}

		#endregion

		#region Methods

		/// <summary>
		/// Expects an object with a "Lists" array, each entry holding ContentId, Title, Hint and a
		/// "ListItems" array. A missing key yields null from the indexer, and calling ToString on
		/// it throws partway through seeding, leaving earlier lists saved. With three lists, they
		/// get Index 0, 1 and 2, the notes list gets 3, and each list's items restart at 0.
		/// </summary>
		public void CreateDefaultLists (string json)
		{
			var defaultLists = JObject.Parse (json);

			int index = 0;

			foreach (var item in defaultLists ["Lists"].Children ()) {
				string contentId = item ["ContentId"].ToString ();
				string title = item ["Title"].ToString ();
				string hint = item ["Hint"].ToString ();

				var list = new MyOrganiserList {
					ContentId = contentId,
					Title = title,
					Index = index,
					Hint = hint
				};
					
				// The list is inserted before its items because CreateListItem copies list.Id into
				// each item.
				CreateList (list);

				index++;

				int itemIndex = 0;

				foreach (var innerItem in item ["ListItems"].Children ()) {
					string innerContentId = innerItem ["ContentId"].ToString ();
					string innerTitle = innerItem ["Title"].ToString ();
					// The JSON Hint of an item is stored as its Notes.
					string notes = innerItem ["Hint"].ToString ();

					var listItem = new MyOrganiserListItem {
						ContentId = innerContentId,
						Title = innerTitle,
						Notes = notes,
						Index = itemIndex
					};

					CreateListItem (list, listItem);
						
					itemIndex++;
				}
			}

			// Takes the next free index, so it sorts after every seeded list; it has no ContentId
			// and no items.
			var notesList = new MyOrganiserList {
				Index = index,
				Title = "My Notes",
				ListType = MyOrganiserListType.Notes,
			};

			CreateList (notesList);


		}

		/// <summary>
		/// Expects an "Events" array of ContentId, EventName and EventNote. EventDateTime is not
		/// set here, and no order index is given.
		/// </summary>
		public void CreateDefaultEventsList (string json)
		{

			var defaultEvents = JObject.Parse (json);

			foreach (var item in defaultEvents ["Events"].Children ()) 
			{

				string contentId = item ["ContentId"].ToString ();
				string name = item ["EventName"].ToString ();
				string notes = item ["EventNote"].ToString ();

				var eventItem = new MyOrganiserEvent {
				   	ContentId = contentId,
					Name = name,
					Note = notes
				};
				CreateEventItem (eventItem);
			}

		}

		public void CreateList (MyOrganiserList list)
		{
			lock (Locker) {	
				// Each write commits on its own, so a failure partway through seeding keeps the
				// rows already written.
				_connection.Insert (list);
				_connection.Commit ();
			}

			// Raised outside the lock so handlers do not hold up database work on other threads.
			OnListCreated (new RepositoryEventArgs<MyOrganiserList>{ Data = list});
		}

		public void CreateListItem (MyOrganiserList list, MyOrganiserListItem item)
		{
			item.ListId = list.Id;

			lock (Locker) {
				_connection.Insert (item);
				_connection.Commit ();
			}

			OnListItemCreated (new RepositoryEventArgs<MyOrganiserListItem>{ Data = item });
		}

		public void CreateEventItem (MyOrganiserEvent item)
		{
			lock (Locker) {
				_connection.Insert (item);
				_connection.Commit ();
			}

			OnEventCreated (new RepositoryEventArgs<MyOrganiserEvent>{ Data = item});
		}

		/// <summary>
		/// Returns null when no row matches; unlike GetLists, rows flagged as deleted are still
		/// returned.
		/// </summary>
		public MyOrganiserList GetListById (int id)
		{
			MyOrganiserList list;
			lock (Locker) {
				list = _connection.Table<MyOrganiserList> ()
					.FirstOrDefault (o => o.Id == id);
			}

			return list;
		}

		public MyOrganiserList GetListByContentId (string id)
		{
			MyOrganiserList list;
			lock (Locker) {
				list = _connection.Table<MyOrganiserList> ()
					.FirstOrDefault (o => o.ContentId == id);
			}

			return list;
		}

		public List<MyOrganiserList> GetLists ()
		{
			var list = new List<MyOrganiserList> ();

			lock (Locker) {
				// Soft-deleted lists are left out and the rest come back in Index order.
				list.AddRange (_connection.Table<MyOrganiserList>()
					.Where(o=>o.Deleted==false)
					.OrderBy(o=>o.Index)
						.ToList ());
			}

			return list;
		}

		public List<MyOrganiserEvent> GetEventsList ()
		{
			var list = new List<MyOrganiserEvent> ();

			lock (Locker) {
				// Every stored event is loaded, then sorted by EventDateTime in memory.
				list.AddRange (_connection.Table<MyOrganiserEvent> ()
					.ToList ()
					.OrderBy (o => o.EventDateTime));
			}

			return list;
		}

		public MyOrganiserEvent GetEventByContentId (string id)
		{
			MyOrganiserEvent eventItem;
			lock (Locker) {
				eventItem = _connection.Table<MyOrganiserEvent> ()
				.FirstOrDefault (o => o.ContentId == id);
			}

			return eventItem;
		}


		/// <summary>
		/// Only live items whose ListId equals this list's Id are returned.
		/// </summary>
		public List<MyOrganiserListItem> GetListItems (MyOrganiserList list)
		{
			var result = new List<MyOrganiserListItem> ();

			lock (Locker) {
				result.AddRange (_connection.Table<MyOrganiserListItem> ()
					.Where(o=>o.ListId==list.Id && o.Deleted==false)
					.OrderBy(o=>o.Completed)
					.OrderBy(o=>o.Index)
					.ToList ());
			}

			return result;
		}

		public MyOrganiserListItem GetListItemById (int id)
		{
			MyOrganiserListItem item;
			lock (Locker) {
				item = _connection.Table<MyOrganiserListItem> ()
					.FirstOrDefault (o => o.Id == id);
			}

			return item;
		}

		/// <summary>
		/// Events fire in this order: ListUpdated for the list, then ListItemUpdated and
		/// ListItemDeleted for each live item, then ListDeleted. A list with two items thus raises
		/// six events.
		/// </summary>
		public void DeleteList (MyOrganiserList list)
		{
			list.Deleted = true;

			UpdateList (list);

			// The items are read after the list is saved, but GetListItems filters only on the
			// items' own flag, so all live items are still found.
			foreach (var item in GetListItems(list)) {

				DeleteListItem (item);
			}

			OnListDeleted (new RepositoryEventArgs<MyOrganiserList>{ Data = list });
		}

		/// <summary>
		/// The row stays in the table with Deleted set; GetListItemById will still return it.
		/// </summary>
		public void DeleteListItem (MyOrganiserListItem item)
		{
			item.Deleted = true;

			UpdateListItem (item);

			OnListItemDeleted (new RepositoryEventArgs<MyOrganiserListItem>{ Data = item});
		}

		/// <summary>
		/// Update finds the row by primary key, so the object must already have been inserted.
		/// </summary>
		public void UpdateList (MyOrganiserList list)
		{
			lock (Locker) {	
				_connection.Update (list);
				_connection.Commit ();
			}

			OnListUpdated (new RepositoryEventArgs<MyOrganiserList>{ Data = list});
		}

		public void UpdateListItem (MyOrganiserListItem item)
		{
			lock (Locker) {
				_connection.Update (item);
				_connection.Commit ();
			}

			OnListItemUpdated (new RepositoryEventArgs<MyOrganiserListItem>{ Data = item });
		}

		/// <summary>
		/// Events have an update path but no delete path in this class.
		/// </summary>
		public void UpdateEventItem (MyOrganiserEvent eventItem)
		{
			lock (Locker) {
				_connection.Update (eventItem);
				_connection.Commit ();
			}

			OnEventUpdated (new RepositoryEventArgs<MyOrganiserEvent>{ Data = eventItem });
		}

		#endregion
	}
}
