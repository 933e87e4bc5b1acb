using System.IO;
using System.Xml.Serialization;
using Xunit;

namespace PSR_STD_GUI2.Tests
{
    public class SetparamTests
    {
        // What Form1 saves on exit is what the next start reads back, window flags included.
        [Fact]
        public void SavedSettingsReadBack()
        {
            Setparam p = new Setparam();
            p.isFormPpiOpen = true;
            p.formPpiX = 40;
            p.avesel2 = new int[] { 1, 3 };
            XmlSerializer xs = new XmlSerializer(typeof(Setparam));
            StringWriter sw = new StringWriter();
            xs.Serialize(sw, p);
            Setparam q = (Setparam)xs.Deserialize(new StringReader(sw.ToString()));
            Assert.True(q.isFormPpiOpen);
            Assert.Equal(40, q.formPpiX);
            Assert.Equal(new int[] { 1, 3 }, q.avesel2);
        }
    }
}
