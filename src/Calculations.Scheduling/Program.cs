/*
 * Entry point that runs a single queueing pass using configured ids.
 */
namespace SelraNia.Calculations.Scheduling
{
    class Program
    {
        static void Main(string[] args)
        {
            CalculationsScheduler sch = new CalculationsScheduler();
            sch.CalculationsSchedulerForView();
        }
    }
}
