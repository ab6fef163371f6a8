/*
 * Maps the six built-in organiser list titles to the fixed names used for Google Analytics events,
 * Google Analytics screens and push tracking. Titles are matched in lower case, so letter case in
 * the stored title does not matter, but spelling and punctuation must match exactly. Any other
 * title falls back to the title itself, URL-escaped in the push variant. A null Title throws in
 * all three methods.
 */
using PreparingForBirth.Shared.Models.MyOrganiser;
using System;

namespace PreparingForBirth.Droid.Tracking
{
	public class OrganiserTracking
	{
		public static string GetGaListEventTrackingName(MyOrganiserList list)
		{
			// For example, "Supermarket Shopping List" maps to "Shopping List" here, "Shopping" as
			// a screen name and "Shopping%20List" for push tracking.
			if (list.Title.ToLower() == "questions to ask my midwife")
			{
				return "Questions for Midwife";
			}
			else if (list.Title.ToLower() == "birth plan checklist")
			{
				return "Birth Plan";
			}

			else if (list.Title.ToLower() == "my hospital bag")
			{
				return "My Hospital Bag";
			}

			else if (list.Title.ToLower() == "baby's hospital bag")
			{
				return "Baby's Hospital Bag";
			}
			else if (list.Title.ToLower() == "early days essentials")
			{
				return "Early Days Essentials";
			}
			else if (list.Title.ToLower() == "supermarket shopping list")
			{
				return "Shopping List";
			}
			else
			{
				return list.Title;
			}
		}


		public static string GetGaListScreenTrackingName(MyOrganiserList list)
		{
			if (list.Title.ToLower() == "questions to ask my midwife")
			{
				return "Midwife";
			}
			else if (list.Title.ToLower() == "birth plan checklist")
			{
				return "Birth Plan";
			}

			else if (list.Title.ToLower() == "my hospital bag")
			{
				return "Bag Checklist";
			}

			else if (list.Title.ToLower() == "baby's hospital bag")
			{
				return "Baby Bag Checklist";
			}
			else if (list.Title.ToLower() == "early days essentials")
			{
				return "Early Days";
			}
			else if (list.Title.ToLower() == "supermarket shopping list")
			{
				return "Shopping";
			}
			else
			{
				return list.Title;
			}
		}

		/// <summary>
		/// The fixed names are already percent-encoded, so they can be placed directly into a URL.
		/// </summary>
		public static string GetPushTrackingListEventName(MyOrganiserList list)
		{
			if (list.Title.ToLower() == "questions to ask my midwife")
			{
				return "Questions%20For%20Midwife";
			}
			else if (list.Title.ToLower() == "birth plan checklist")
			{
				return "Birth%20Plan";
			}

			else if (list.Title.ToLower() == "my hospital bag")
			{
				return "My%20Hospital%20Bag";
			}

			else if (list.Title.ToLower() == "baby's hospital bag")
			{
				return "Baby%20Bag%20Checklist";
			}
			else if (list.Title.ToLower() == "early days essentials")
			{
				return "Early%20Days%20Essentials";
			}
			else if (list.Title.ToLower() == "supermarket shopping list")
			{
				return "Shopping%20List";
			}
			else
			{
				// Custom titles are escaped the same way: "Baby names" becomes "Baby%20names".
				return Uri.EscapeDataString(list.Title);
			}
		}
	}
}
