/*
 * Plain data holder for one radar target in a history frame, filled slot by slot by
 * MakeFskHistoryData; isEmpty marks a slot with no detection above the threshold.
 */
namespace PSR_STD_GUI2
{
    public class FskTarget
    {
        public bool isEmpty
        {
            get;
            set;
        }
        public double pos
        {
            get;
            set;
        }
        public double distance
        {
            get;
            set;
        }
        public double lev
        {
            get;
            set;
        }

        public double angle
        {
            get;
            set;
        }

        public double speed
        {
            get;
            set;
        }

    }
}
