/*
 * Screen for adding a new organiser list item or editing an existing one. OnCreate reads the
 * parent list and, when present, the item as JSON from intent extras; an item extra switches the
 * screen to edit mode with title, notes and checkbox prefilled. Toggling the checkbox stores the
 * change at once for an existing item but only flips a local flag for a new one, applied when
 * AddEditItem creates it. AddEditItem saves title and notes, appends new items after the highest
 * Index, closes the screen and tracks the event. Leaving through Home with unsaved edits to an
 * existing item first asks to discard, save or keep editing.
 */
using System;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Support.V7.App;
using Android.Text;
using Android.Views;
using Android.Widget;
using PreparingForBirth.Droid.Tracking;
using PreparingForBirth.Shared.Models.MyOrganiser;
using PreparingForBirth.Shared.Serializer;

namespace PreparingForBirth.Droid.Activities.MyOrganiser
{
    /// <summary>
    /// Opened by ListDetailActivity with a "parentList" JSON extra and, for editing, an "item" JSON
    /// extra.
    /// </summary>
    [Activity(Theme = "@style/Theme.ChildLevel", ScreenOrientation = ScreenOrientation.Portrait)]
    public class ItemAddActivity : SectionActivity
    {
        /// <summary>
        /// Parent list from the intent; new items are created under it and tracking names and event
        /// choice come from it.
        /// </summary>
        private MyOrganiserList _parentList;

        /// <summary>
        /// Null for a new item; otherwise the item being edited, whose Completed flag is stored as
        /// soon as it is toggled.
        /// </summary>
        private MyOrganiserListItem _item;

        private EditText _listItemTitle;

        private EditText _listItemNotes;

        private ImageView _listCompleteState;

        /// <summary>
        /// Set by any text change or checkbox tap; read only by the Home button, and only when an
        /// existing item is open.
        /// </summary>
        private bool _edited;

        /// <summary>
        /// Completed state for a new item, held until AddEditItem builds it; unused when editing.
        /// </summary>
        bool isCompleted = false;

        #region Overrides
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            var parentListAsString = Intent.GetStringExtra("parentList");
            _parentList = Serializer.DeserializeJson<MyOrganiserList>(parentListAsString);

            var itemAsString = Intent.GetStringExtra("item");
            // Without an "item" extra the screen adds rather than edits.
            if (itemAsString != null)
            {
                _item = Serializer.DeserializeJson<MyOrganiserListItem>(itemAsString);
            }

            // The title also depends only on whether an item came in: "Add new item" or "Item
            // details".
            var actionBarTitle = _item == null ? new SpannableString("Add new item") : new SpannableString("Item details");
            ActionBar.TitleFormatted = actionBarTitle;

            SetContentView(Resource.Layout.LayoutItemAdd);

            _listItemTitle = FindViewById<EditText>(Resource.Id.itemAdd_ItemTittle);
            _listItemNotes = FindViewById<EditText>(Resource.Id.itemAdd_ItemNotes);
            _listCompleteState = FindViewById<ImageView>(Resource.Id.itemAdd_ItemCompleteState);
            _listCompleteState.Click += _listCompleteState_Click;

            // populate the text fields if we've got an existing item
            if (_item != null)
            {
                // Fields are filled before the AfterTextChanged handlers are attached below, so
                // prefilling does not mark the item as edited.
                _listItemTitle.Text = _item.Title;
                _listItemNotes.Text = _item.Notes;
                _listCompleteState.SetImageResource(_item.Completed ? Resource.Drawable.fi_checkbox_true : Resource.Drawable.fi_checkbox_false);
            }

            // triggers for warning when the user tries to leave without saving some edits.
            _listItemTitle.AfterTextChanged += (sender, args) => { _edited = true; };
            _listItemNotes.AfterTextChanged += (sender, args) => { _edited = true; };

            // The " Add" suffix is used for both adding and editing.
            GaTracking.GaTrackScreenName(OrganiserTracking.GetGaListScreenTrackingName(_parentList) + " Add", AppContext);
        }
        #endregion

        private void _listCompleteState_Click(object sender, EventArgs e)
        {
            // Any tap counts as an edit, even though for an existing item the new state is stored
            // right here.
            _edited = true;

            if (_item != null)
            {
                //update existing item state

                if (!_item.Completed)
                {
                    _item.Completed = true;
                }
                else
                {
                    _item.Completed = false;
                }

                // Stored immediately, so the toggled state stays saved even if the user later
                // picks Discard Changes.
                AppContext.MyOrganiserRepository.UpdateListItem(_item);
                _listCompleteState.SetImageResource(_item.Completed
                    ? Resource.Drawable.fi_checkbox_true
                    : Resource.Drawable.fi_checkbox_false);

            }
            else
            {
                //its a new item anyway
                isCompleted = !isCompleted;
                _listCompleteState.SetImageResource(isCompleted
                    ? Resource.Drawable.fi_checkbox_true
                    : Resource.Drawable.fi_checkbox_false);
            }

        }

        #region ActionbarMenu
        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            // The menu carries the save button handled in OnOptionsItemSelected.
            MenuInflater inflater = new MenuInflater(AppContext);
            inflater.Inflate(Resource.Menu.item_add, menu);
            base.OnCreateOptionsMenu(menu);

            return true;
        }

        public override void OnBackPressed()
        {
            base.OnBackPressed();
            // The fade transition is applied on every back navigation, including the one
            // AddEditItem triggers.
            OverridePendingTransition(Resource.Animation.fadein, Resource.Animation.fadeout);
        }
        #endregion
        #region AddEditItem
        public void AddEditItem()
        {
            // Called from the save menu button and the dialog's Save Changes choice; editing
            // overwrites title and notes, while Completed was already stored by the checkbox
            // handler.
            if (_item != null)
            {
                _item.Title = _listItemTitle.Text;
                _item.Notes = _listItemNotes.Text;
                AppContext.MyOrganiserRepository.UpdateListItem(_item);
            }
            else
            {
                // find the highest index in list items for this list. we will add at the end of the list.
                var index = AppContext.MyOrganiserRepository.GetListItems(_parentList).Any() ? AppContext.MyOrganiserRepository.GetListItems(_parentList).Max(x => x.Index) : 0;
                // create new list item
                var item = new MyOrganiserListItem
                {
                    Deleted = false,
                    Index = index + 1,
                    Title = _listItemTitle.Text,
                    Completed = isCompleted,
                    Notes = _listItemNotes.Text
                };
                // The new Index is one past the highest existing Index, or 1 for an empty list;
                // existing indices 1, 2 and 5 give 6.
                AppContext.MyOrganiserRepository.CreateListItem(_parentList, item);
            }
            // Closing returns to ListDetailActivity, which rebuilds its list in OnResume and so
            // shows the saved item.
            OnBackPressed();
            OverridePendingTransition(Resource.Animation.fadein, Resource.Animation.fadeout);

            // Track add item event
            GaTracking.GaTrackEvent(_parentList.ListType == MyOrganiserListType.CustomList ? Resource.String.trackEventOrganiserAddEditCustomItem : Resource.String.trackEventOrganiserAddEditPrimaryItem, AppContext, _parentList);
        }
        #endregion

        /// <summary>
        /// Home asks for confirmation only for an existing item with edits; a new item or an
        /// untouched one just goes back, dropping any typed text.
        /// </summary>
        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            switch (item.ItemId)
            {
                case Android.Resource.Id.Home:
                    if (_item != null && _edited)
                    {
                        // Positive discards, neutral saves through AddEditItem, negative keeps the
                        // screen open.
                        var alert = new Android.App.AlertDialog.Builder(this);
                        alert.SetTitle("Confirm Changes.");

                        alert.SetPositiveButton("Discard Changes",
                            (senderAlert, args) =>
                            {
                                // cancel
                                OnBackPressed();
                            });

                        alert.SetNeutralButton("Save Changes",
                            (senderAlert, args) =>
                            {
                                // save
                                AddEditItem();
                            });

                        // Continue Editing has no action, so the dialog just closes and editing
                        // goes on.
                        alert.SetNegativeButton("Continue Editing", (senderAlert, args) =>
                        {
                            // editing
                        });


                        // The dialog is shown through RunOnUiThread.
                        RunOnUiThread(() => alert.Show());
                    }
                    else
                    {
                        OnBackPressed();
                    }
                    return true;
                // The save button always saves, whether or not anything was edited.
                case Resource.Id.saveButton:
                    AddEditItem();
                    return true;
                default:
                    return base.OnOptionsItemSelected(item);
            }
        }

    }
}
