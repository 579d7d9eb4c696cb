/*
 * Checks the Info message box. Its title must be "Info", and its text must start with the toolbar
 * name on its own line, name the purpose and the years, and end with the assembly version of
 * cmdInfo.
 */
using System.Windows.Forms;
using FIS_N_Tierartenerfassung2010;
using Xunit;

namespace Tierartenerfassung.Tests
{
    public class InfoTests : Sitzung
    {
        [Fact]
        public void Info_nennt_Symbolleiste_Zweck_und_Version()
        {
            Dialoge.Antworte(Dialoge.Knopf(DialogResult.OK));
            Klicke("Info");
            Assert.Equal(new[] { "Info" }, Dialoge.Titel);
            Assert.StartsWith("Tierarten-Erfassung\n", Dialoge.Texte[0]);
            Assert.Contains("Punkte in einem Punktlayer", Dialoge.Texte[0]);
            Assert.Contains("2010 - 2013", Dialoge.Texte[0]);
            Assert.EndsWith("Version " + typeof(cmdInfo).Assembly.GetName().Version, Dialoge.Texte[0]);
        }
    }
}
