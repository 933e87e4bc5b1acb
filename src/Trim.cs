namespace PSR_STD_GUI2
{
    /// <summary>
    /// The part of the log chosen in the trim boxes, in record numbers.
    /// </summary>
    public class Trim
    {
        private int startpos;
        public int Startpos
        {
            get { return startpos; }
            set { startpos = value; }
        }

        private int endpos;
        public int Endpos
        {
            get { return endpos; }
            set { endpos = value; }
        }
    }
}
