/*
 * Fetches the IDs of every Docs row dated on or after the view's From date, so From must already
 * be set, as GetView does.
 */
using SelraNia.Shared.Web.Common.Entities.Views;
using System.Collections.Generic;

namespace SelraNia.Server.Data.Dashboard.BusinessLogic
{
    public class GridLogic
    {
        public static GridLogic Modal { get; } = new GridLogic();

        public List<long> GetDocIDsByView(long delegateID, ViewItem view) =>
            WebModal.Modal.GetDB(false).Fetch<long>("SELECT DocID FROM Docs WHERE DocDate >= @0", view.Query.DateRange.From);
    }
}
