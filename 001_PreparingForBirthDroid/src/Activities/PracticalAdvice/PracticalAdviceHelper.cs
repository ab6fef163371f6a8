/*
 * Stores read articles as one concatenated string on the saved user profile. ToggleArticleRead
 * loads the user, appends or removes an id, sends an analytics event only when ticking, and saves.
 * HasReadArticle reloads the user and searches that string.
 */
using System;
using System.Linq;
using PreparingForBirth.Droid.Tracking;
using PreparingForBirth.Shared.Models;
using PreparingForBirth.Shared.Models.PracticalAdvice;

namespace PreparingForBirth.Droid.Activities.PracticalAdvice
{
    public class PracticalAdviceHelper
    {
        private PreparingForBirthApp _appContext;

        public PracticalAdviceHelper(PreparingForBirthApp appContext)
        {
            _appContext = appContext;
        }

        public void ToggleArticleRead(string contentId, Article article)
        {
            var user = _appContext.UserRepository.Get();

            var articlesRead = user.ArticlesHaveBeenRead;
            if (articlesRead != null)
            {
                // Ids are joined with no separator, so presence is a substring test; for example,
                // ticking "a1" then "b2" gives "a1b2".
                if (!articlesRead.Contains(contentId))
                {
                    user.ArticlesHaveBeenRead += contentId;

					GaTracking.GaTrackEvent(string.Format(_appContext.Resources.GetString(Resource.String.GaTrackingEventReadArticle), "Ticked - " + article.Title), _appContext);
				}
                else
                {
                    // Unticking removes every occurrence of the id from the string.
                    user.ArticlesHaveBeenRead = user.ArticlesHaveBeenRead.Replace(contentId, string.Empty);
                }
            }
            else
            {
                // This stores the first id ever ticked.
                user.ArticlesHaveBeenRead = contentId;

                GaTracking.GaTrackEvent(string.Format(_appContext.Resources.GetString(Resource.String.GaTrackingEventReadArticle), "Ticked - " + article.Title), _appContext);
            }
			
            Console.WriteLine("Articles Read: " + user.ArticlesHaveBeenRead);

            // Saving here lets HasReadArticle, which reloads the user, see the change.
            _appContext.UserRepository.Update(user);
        }

        public bool HasReadArticle(string contentId)
        {
            var user = _appContext.UserRepository.Get();
            var articlesRead = user.ArticlesHaveBeenRead;

            if (articlesRead != null && articlesRead.Contains(contentId))
            {
                return true;
            }

            return false;
        }
    }
}
