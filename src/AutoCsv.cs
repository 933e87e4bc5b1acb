// SKELETON: to be filled (issue 6)
namespace PSR_STD_GUI2
{
    static class AutoCsv
    {
        public static string SSaveFileNameBase;
        public static void autoCsvInit() { }
        public static void autoCsvWrite(Setparam setparam, RadarProc radarProc) { }
    }
}
