/*
 * DynamicListView for the organiser's lists, holding the lists shown and the host activity.
 * OrganiserRootActivity.PopulateList fills ListOfLists and builds its adapter from it.
 */
using System.Collections.Generic;
using PreparingForBirth.Shared.Models.MyOrganiser;
using Android.App;

namespace PreparingForBirth.Droid.Activities.MyOrganiser
{
    public class DynamicListViewLists : DynamicListView
    {
        public List<MyOrganiserList> ListOfLists;

        public Activity ThisActivity;
        public DynamicListViewLists(PreparingForBirthApp theContext, Activity theActivity)
            : base(theContext, theActivity)
        {
            ThisContext = theContext;
            ThisActivity = theActivity;
        }
    }
}
