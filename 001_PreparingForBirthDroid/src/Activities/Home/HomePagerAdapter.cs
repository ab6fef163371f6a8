/*
 * Supplies a caller-given list of fragments to a pager and lets pages be removed. The list is kept
 * by reference, so the caller's list shrinks too when a page is deleted.
 */
using Android.Support.V4.App;
using Java.Lang;
using System.Collections.Generic;
using Fragment = Android.Support.V4.App.Fragment;

namespace PreparingForBirth.Droid.Activities.Home
{
    public class HomePagerAdapter : FragmentStatePagerAdapter
    {
        private readonly List<Fragment> _fragments;

        public HomePagerAdapter(FragmentManager fm, List<Fragment> frags) : base(fm)
        {
            _fragments = frags;
        }

        public override int Count
        {
            get
            {
                return _fragments.Count;
            }
        }

        public override Fragment GetItem(int position)
        {
            return _fragments[position];
        }

        /// <summary>
        /// Fragments no longer in the list report PositionNone, so the pager drops them after
        /// NotifyDataSetChanged. Remaining fragments report their new index: after page 1 of 3 is
        /// deleted, the old page 2 reports 1.
        /// </summary>
        public override int GetItemPosition(Object @object)
        {
            var index = _fragments.IndexOf((Fragment)@object);

            if (index != -1)
            {
                return index;
            }

            return PositionNone;
        }

        public void DeletePage(int index)
        {
            _fragments.RemoveAt(index);
            NotifyDataSetChanged();
        }
    }
}
