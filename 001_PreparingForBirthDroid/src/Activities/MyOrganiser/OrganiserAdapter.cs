/*
 * Supplies the organiser's lists to a list view, showing each list's title in the given font.
 * DynamicListView reorders the public Items in place and reads model Ids through GetCustomObject,
 * because GetItemId returns only the position.
 */
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using Java.Lang;
using PreparingForBirth.Droid.Tracking;
using PreparingForBirth.Shared.Models.MyOrganiser;
using PreparingForBirth.Shared.Serializer;

namespace PreparingForBirth.Droid.Activities.MyOrganiser
{ 
public class OrganiserAdapter : BaseAdapter<string>
{
    public List<MyOrganiserList> Items;
    public Activity Context;
    private readonly Typeface _font;

    public OrganiserAdapter(Activity context, List<MyOrganiserList> items, Typeface font)
    {
        Context = context;
        Items = items;
        _font = font;
    }

    public MyOrganiserList GetCustomObject(int position)
    {
        return Items[position];
    }

    public override long GetItemId(int position)
    {
        return position;
    }

    public override string this[int position] => Items[position].Title;

    public override int Count => Items.Count;

    public override View GetView(int position, View convertView, ViewGroup parent)
    {
        var item = Items[position];

        // A recycled view is reused as it is; only its title text and typeface are set again.
        var view = convertView ?? Context.LayoutInflater.Inflate(Resource.Layout.OrganiserItemLayout, null);
        var titleTextView = view.FindViewById<TextView>(Resource.Id.organiserTextView);
        titleTextView.Text = item.Title;
        titleTextView.SetTypeface(_font, TypefaceStyle.Normal);


        return view;
      }
    }
}
