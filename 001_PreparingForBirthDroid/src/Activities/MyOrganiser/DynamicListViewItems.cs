/*
 * DynamicListView for the items of one list, holding the items and the ListDetailActivity that
 * shows them.
 */
using System.Collections.Generic;
using PreparingForBirth.Shared.Models.MyOrganiser;

namespace PreparingForBirth.Droid.Activities.MyOrganiser
{
    public class DynamicListViewItems : DynamicListView
    {
        public List<MyOrganiserListItem> ListOfItems;
        public ListDetailActivity ThisActivity;

        public DynamicListViewItems(PreparingForBirthApp theContext, ListDetailActivity theActivity)
            :base(theContext,theActivity)
        {  
            ThisContext = theContext;
            ThisActivity = theActivity;
        }
    }
}
