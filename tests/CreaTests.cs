using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace EyeRoller.Tests
{
    public class CreaTests
    {
        private readonly string dir = Helpers.TempDir();

        // The zone dialog as fCrea's Save opens it on a mask file.
        private fCrea3 Zones(bool holes)
        {
            string mask = Path.Combine(dir, "mask.png");
            Helpers.Mask(holes).Save(mask);
            fCrea3 zones = new fCrea3();
            zones.PictureBox1.Image = EyeComboBoxPopup.imageToPicture(mask);
            zones.pathName = mask;
            zones.rettangoloDefZona1 = new Rectangle(0, 0, 50, 60);
            zones.rettangoloDefZona2 = new Rectangle(50, 0, 50, 60);
            return zones;
        }

        private static void AssertOutlines(Rectangle hole, GraphicsPath outline)
        {
            Rectangle bounds = Rectangle.Round(outline.GetBounds());
            hole.Inflate(1, 1);
            Assert.True(hole.Contains(bounds), bounds + " outside " + hole);
            Assert.True(bounds.Width > hole.Width / 2 && bounds.Height > hole.Height / 2, bounds + " too small");
        }

        [Fact]
        public void GuessBordersOutlinesBothHolesOfTheMask()
        {
            using (fCrea3 zones = Zones(true))
            {
                Helpers.Click(zones, "btnIndovinabordi_Click");
                AssertOutlines(Helpers.Hole1, zones.zona1Bordi);
                AssertOutlines(Helpers.Hole2, zones.zona2Bordi);
                Assert.True(Helpers.Get<RadioButton>(zones, "radioZone1").Checked);
            }
        }

        [Fact]
        public void GuessBordersWithoutATransparentPixelSaysSoAndLeavesNoOutline()
        {
            using (fCrea3 zones = Zones(false))
            {
                Assert.Equal(new[] { Helpers.Text("CantSimplify"), Helpers.Text("CantSimplify") },
                    Helpers.Messages(() => Helpers.Click(zones, "btnIndovinabordi_Click")));
                Assert.Equal(0, zones.zona1Bordi.PointCount);
                Assert.Equal(0, zones.zona2Bordi.PointCount);
            }
        }

        [Fact]
        public void APressStartsTheCheckedZoneAfresh()
        {
            using (fCrea3 zones = Zones(true))
            {
                Helpers.Get<RadioButton>(zones, "radioZone1").Checked = true;
                Helpers.Click(zones, "btnIndovinabordi_Click");
                Helpers.Call(zones, "PictureBox1_MouseDown", zones, new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
                Helpers.Call(zones, "PictureBox1_MouseMove", zones, new MouseEventArgs(MouseButtons.Left, 0, 9, 7, 0));
                Assert.Equal(new[] { new PointF(5, 5), new PointF(9, 7) }, zones.zona1Bordi.PathPoints);
            }
        }

        [Fact]
        public void SaveWithAnEmptyBoxSaysSoAndWritesNothing()
        {
            using (fCrea crea = new fCrea())
            {
                Assert.Equal(new[] { Helpers.Text("MissingFile") }, Helpers.Messages(() => Helpers.Click(crea, "btnSalva_Click")));
                Assert.Null(crea.OutFile);
                Assert.Equal(DialogResult.None, crea.DialogResult);
            }
        }
    }
}
