/*
 * Nests a view's query and its date range, whose From date is derived from Days.
 */
using System;

namespace SelraNia.Shared.Web.Common.Entities.Views
{
    public class ViewItem
    {
        public Query Query { get; set; }
    }

    public class Query
    {
        public DateRange DateRange { get; set; }
    }

    public class DateRange
    {
        public int Days { get; set; }
        public DateTime From { get; set; }

        /// <summary>
        /// For example, Days 30 sets From to midnight thirty days before today.
        /// </summary>
        public void RecalcDates() => From = DateTime.Today.AddDays(-Days);
    }
}
