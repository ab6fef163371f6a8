/*
 * Records which week reviews are hidden, storing one HideWeekReview row per week number and
 * version pair. CreateWeekReview checks IsReviewHidden first and skips the insert when the pair is
 * already stored. Otherwise it inserts, commits and raises WeekReviewCreated. DeleteAll clears
 * every row without raising an event, and all calls share a static lock.
 */
using System.Linq;
using PreparingForBirth.Shared.Models.AppReview;
using SQLite.Net;

namespace PreparingForBirth.Shared.Respositories
{
    public class WeekReviewRepository
    {
        private readonly SQLiteConnection _connection;

        private static readonly object Locker = new object();

        public event System.EventHandler<RepositoryEventArgs<HideWeekReview>> WeekReviewCreated;

        protected virtual void OnWeekReviewCreated(RepositoryEventArgs<HideWeekReview> e)
        {
            if (WeekReviewCreated != null)
            {
                WeekReviewCreated(this, e);
            }
        }

        public WeekReviewRepository(SQLiteConnection connection)
        {
            _connection = connection;

            lock (Locker)
            {
                _connection.CreateTable<HideWeekReview>();
            }
        }

        public void CreateWeekReview(int weekNo, string version)
        {

            if(IsReviewHidden(weekNo, version))
            {
                return;    
            }

            var model = new HideWeekReview
            {
                WeekNo = weekNo,
                Version = version
            };

            lock (Locker)
            {
                _connection.Insert(model);
                _connection.Commit();
            }

            OnWeekReviewCreated(new RepositoryEventArgs<HideWeekReview> { Data = model });
        }

        public bool IsReviewHidden(int weekNo, string version)
        {
            bool isWeekHidden;

            lock (Locker)
            {
                // Matches on both week and version, so hiding week 5 for one version leaves it
                // shown for any other version.
                isWeekHidden = _connection.Table<HideWeekReview>().Any(x => x.WeekNo == weekNo && x.Version == version);
            }

            return isWeekHidden;
        }

        /// <summary>
        /// Removes the hidden flags for every week and version at once, and raises no event.
        /// </summary>
        public void DeleteAll()
        {
            lock (Locker)
            {
                _connection.DeleteAll<HideWeekReview>();
                _connection.Commit();
            }
        }
    }
}
