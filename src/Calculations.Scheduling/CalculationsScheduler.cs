/*
 * Queues the documents selected by one configured dashboard view for recalculation. Their ids are
 * first deleted from ABCalculationsQueue, staged in a temp_docs table, and then inserted back with
 * the current time and 0, all in one SQL batch. If that batch fails, the error is logged and the
 * temp table is dropped.
 */
using SelraNia.Common.Config;
using SelraNia.Common.Logging;
using SelraNia.Server.Data.Dashboard;
using SelraNia.Server.Data.Dashboard.BusinessLogic;
using SelraNia.Server.Logic;
using NPoco;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SelraNia.Calculations.Scheduling
{
    class CalculationsScheduler
    {
        /// <summary>
        /// For example, 2500 ids give (2500 + 999) / 1000 = 3 INSERT statements of 1000, 1000 and
        /// 500 rows.
        /// </summary>
        private const int InsertBatchSize = 1000;

        public long ViewID { get; set; }
        public long DelegateID { get; set; }

        public CalculationsScheduler()
        {
            // Both ids fall back to -1 when the key is missing from the configuration.
            ViewID = ConfigReader.GetValue("ViewID", -1L);
            DelegateID = ConfigReader.GetValue("DelegateID", -1L);
            // This is set before any view lookup, so the lookups below run with administrator
            // rights.
            PrincipalInfo.IsApplicationAdministrator = true;
        }

        public void CalculationsSchedulerForView()
        {
            try
            {
                var ids = GetDocIDsForViewID();
                // An empty list would produce "IN ()", which SQL Server rejects, so nothing is
                // queued.
                if (ids.Count > 0)
                {
                    AddItemsToCalculationsQueue(ids);
                }
            }
            catch (Exception e)
            {
                Log.GetLog().Error("CalculationsSchedulerForView failed!!", e);
            }
        }

        private void AddItemsToCalculationsQueue(List<long> docIDs)
        {
            Log.GetLog().Debug("AddItemsToCalculationsQueue starting");
            Database db = WebModal.Modal.GetDB(false);
            // A single VALUES list accepts at most 1000 rows, so the inserts are split into batches.
            string inserts = String.Join("\r\n", Enumerable.Range(0, (docIDs.Count + InsertBatchSize - 1) / InsertBatchSize)
                .Select(i => "INSERT INTO temp_docs Values(" + String.Join("),(", docIDs.Skip(i * InsertBatchSize).Take(InsertBatchSize)) + ")"));
            string sql = $@"
DELETE ABCalculationsQueue WHERE DocID IN ({String.Join(",", docIDs)})

CREATE TABLE temp_docs (DocID BIGINT)
{inserts}

INSERT INTO ABCalculationsQueue
SELECT DocID, GETDATE(), 0 
FROM temp_docs

DROP TABLE temp_docs";
            try
            {
                db.Execute(sql);
            }
            catch (Exception e)
            {
                Log.GetLog().Error("AddItemsToCalculationsQueue: Error in insert to queue", e);
                // The temp table is dropped here so that the CREATE TABLE in the next run does not
                // fail.
                db.Execute("IF OBJECT_ID('dbo.temp_docs') IS NOT NULL DROP TABLE temp_docs");
            }
            Log.GetLog().Debug("AddItemsToCalculationsQueue finished");
        }

        private List<long> GetDocIDsForViewID()
        {
            Log.GetLog().Debug("AddItemsToCalculationsQueue starting");

            Shared.Web.Common.Entities.Views.ViewItem view = DashboardModal.Modal.GetView(DelegateID, ViewID, true);
            // The view's date range is refreshed before the document ids are fetched.
            view.Query.DateRange.RecalcDates();
            List<long> docIDs = GridLogic.Modal.GetDocIDsByView(DelegateID, view);
            Log.GetLog().Debug("AddItemsToCalculationsQueue finished, docIDs Count: " + docIDs.Count);
            return docIDs;
        }
    }
}
