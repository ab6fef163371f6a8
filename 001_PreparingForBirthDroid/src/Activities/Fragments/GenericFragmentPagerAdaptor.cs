/*
 * A pager adapter whose pages are built by factories: each AddFragmentView call adds a page
 * fragment that creates its view with the given factory, and a title for the tab strip.
 */
using System;
using System.Collections.Generic;
using Android.OS;
using Android.Support.V4.App;
using Android.Views;
using Java.Lang;
using Fragment = Android.Support.V4.App.Fragment;

namespace PreparingForBirth.Droid.Activities.Fragments
{
    public class GenericFragmentPagerAdaptor : FragmentPagerAdapter
    {
        /// <summary>
        /// Parallel to _titles: index n holds page n and its title, because AddFragmentView appends
        /// to both lists.
        /// </summary>
        private readonly List<Fragment> _fragments = new List<Fragment>();
        private readonly List<string> _titles = new List<string>();

        public GenericFragmentPagerAdaptor(FragmentManager fm) : base(fm)
        {
        }

        public override int Count
        {
            get
            {
                return _fragments.Count;
            }
        }

        /// <summary>
        /// Returns the instance made in AddFragmentView instead of building a new one on each call.
        /// </summary>
        public override Fragment GetItem(int position)
        {
            return _fragments[position];
        }

        public override ICharSequence GetPageTitleFormatted(int position)
        {
            // Wraps the title in a Java string because the method must return an ICharSequence.
            return new Java.Lang.String(_titles[position]);
        }

        /// <summary>
        /// Pages appear in the order of these calls. Each page's view comes only from its factory.
        /// </summary>
        public void AddFragmentView(Func<LayoutInflater, ViewGroup, Bundle, View> factory, string title)
        {
            _fragments.Add(new GenericViewPagerFragment(factory));
            _titles.Add(title);
        }
    }

    public class GenericViewPagerFragment : Fragment
    {
        private readonly Func<LayoutInflater, ViewGroup, Bundle, View> _factory;

        public GenericViewPagerFragment(Func<LayoutInflater, ViewGroup, Bundle, View> factory)
        {
            _factory = factory;
        }

        /// <summary>
        /// The factory runs each time the fragment needs a view, with that call's inflater,
        /// container and saved state, so it must build a fresh view every time.
        /// </summary>
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            return _factory(inflater, container, savedInstanceState);
        }
    }
}
