/*
 * A list adapter made of titled sections: each section shows one header row (even with an empty
 * title) followed by its own adapter's rows. Header rows cannot be clicked.
 */
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Views;
using Android.Widget;

namespace PreparingForBirth.Droid.Activities.MyOrganiser
{
    public class SeparatedListAdapter : BaseAdapter<string>
    {
        private readonly Activity _context;
        private readonly List<string> _headers = new List<string>();
        private readonly List<BaseAdapter<string>> _sections = new List<BaseAdapter<string>>();

        public SeparatedListAdapter(Activity context)
        {
            _context = context;
        }

        public void AddSection(string header, BaseAdapter<string> adapter)
        {
            _headers.Add(header);
            _sections.Add(adapter);
        }

        public BaseAdapter<string> GetSection(int index)
        {
            return _sections[index];
        }

        /// <summary>
        /// Finds the section of a list position and the row within it; -1 is the header row.
        /// </summary>
        private int Locate(int position, out int row)
        {
            var section = 0;
            while (position > _sections[section].Count)
            {
                position -= _sections[section].Count + 1;
                section++;
            }

            row = position - 1;
            return section;
        }

        public override int Count
        {
            get
            {
                return _sections.Sum(o => o.Count + 1);
            }
        }

        public override string this[int position]
        {
            get
            {
                int row;
                var section = Locate(position, out row);
                return row < 0 ? _headers[section] : _sections[section][row];
            }
        }

        public override long GetItemId(int position)
        {
            return position;
        }

        public override bool IsEnabled(int position)
        {
            int row;
            Locate(position, out row);
            return row >= 0;
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            int row;
            var section = Locate(position, out row);

            // Rows are not recycled across sections, since headers and items use different layouts.
            if (row >= 0)
            {
                return _sections[section].GetView(row, null, parent);
            }

            var view = _context.LayoutInflater.Inflate(Resource.Layout.ListHeader, null);
            view.FindViewById<TextView>(Resource.Id.list_header_title).Text = _headers[section];
            return view;
        }
    }
}
