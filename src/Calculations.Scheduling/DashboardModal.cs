/*
 * Reads a view's stored day count from the Views table and returns a ViewItem whose From date is
 * that many days before today.
 */
using SelraNia.Shared.Web.Common.Entities.Views;

namespace SelraNia.Server.Data.Dashboard
{
    public class DashboardModal
    {
        public static DashboardModal Modal { get; } = new DashboardModal();

        public ViewItem GetView(long delegateID, long viewID, bool loadQuery)
        {
            int days = WebModal.Modal.GetDB(false).Single<int>("SELECT Days FROM Views WHERE ViewID = @0 AND DelegateID = @1", viewID, delegateID);
            var view = new ViewItem { Query = new Query { DateRange = new DateRange { Days = days } } };
            // From is derived from Days, so it has to be recalculated after Days is set.
            view.Query.DateRange.RecalcDates();
            return view;
        }
    }
}
