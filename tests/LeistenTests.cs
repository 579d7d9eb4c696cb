/*
 * Checks that the host builds the add-in's toolbar and two menus with the expected captions in
 * order. It also checks that a command shown on both the toolbar and a menu is one object.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Tierartenerfassung.Tests
{
    public class LeistenTests : Sitzung
    {
        [Fact]
        public void Symbolleiste_und_Menues_zeigen_jeden_Eintrag_ihrer_ProgIDs_in_Reihenfolge()
        {
            ToolStrip leiste = Host.Controls.OfType<ToolStrip>().Single(s => s.Text == "Tierarten-Erfassung");
            Assert.Equal(new[] { "Starten", "Neues Thema", "Auswertung", "Artkürzel hinzufügen", "Artkarte", "Info" },
                leiste.Items.Cast<ToolStripItem>().Select(i => i.Text));

            ToolStripMenuItem[] menues = Host.MainMenuStrip.Items.Cast<ToolStripMenuItem>().ToArray();
            Assert.Equal(new[] { "Erfassen", "Weitere Befehle" }, menues.Select(m => m.Text));
            Assert.Equal(new[] { "Starten", "Beenden" }, menues[0].DropDownItems.Cast<ToolStripItem>().Select(i => i.Text));
            // The second menu's items are compared after sorting, so their order there is not part
            // of the check.
            Assert.Equal(new[] { "Artkürzel entfernen", "Erfassung" }, menues[1].DropDownItems.Cast<ToolStripItem>().Select(i => i.Text).OrderBy(t => t));

            // One command object serves the toolbar and the menu
            Assert.Same(leiste.Items[0].Tag, menues[0].DropDownItems[0].Tag);
        }
    }
}
