namespace PSR_STD_GUI2
{
    /// <summary>
    /// What pbStore saves before playback so pbRestore can put it back afterwards.
    /// </summary>
    class BinBackup
    {
        public double bk_dPhase0Can;
        public double[] bk_dSPECCAN = new double[0];
    }
}
