using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace EyeRoller.Tests
{
    public class AutomaticTests
    {
        private readonly string dir = Helpers.TempDir();

        private static void Drag(CreaAutomatico form, Point from, Point to)
        {
            Helpers.Call(form, "picFaccia_MouseDown", form.picFaccia, new MouseEventArgs(MouseButtons.Left, 1, from.X, from.Y, 0));
            Helpers.Call(form, "picFaccia_MouseMove", form.picFaccia, new MouseEventArgs(MouseButtons.Left, 0, to.X, to.Y, 0));
        }

        [Fact]
        public void InitFromJfaShowsThePictureTheEyeAndTheZones()
        {
            using (CreaAutomatico form = new CreaAutomatico())
            {
                Assert.True(form.init_from_jfa(Helpers.Face(dir)));
                Assert.Equal(new Size(100, 60), form.picFaccia.Image.Size);
                Assert.Equal(new Size(8, 8), Helpers.Get<Bitmap>(form, "pupilla").Size);
                Assert.Equal(new Size(32, 32), ((Anteprima)form.cmbOcchio.SelectedItem).image.Size);
                Assert.Equal(new RectangleF(10, 10, 30, 20), Helpers.Get<GraphicsPath>(form, "zona1").GetBounds());
                Assert.Equal(new RectangleF(60, 10, 30, 20), Helpers.Get<GraphicsPath>(form, "zona2").GetBounds());
            }
        }

        [Fact]
        public void InitFromJfaRefusesAFileWithoutItsPupil()
        {
            string file = Helpers.Without(Helpers.Face(dir), "pupil.png");
            using (CreaAutomatico form = new CreaAutomatico())
            {
                bool opened = true;
                Assert.Equal(new[] { Helpers.Text("CantLoad") }, Helpers.Messages(() => opened = form.init_from_jfa(file)));
                Assert.False(opened);
                Assert.Null(form.picFaccia.Image);
            }
        }

        [Fact]
        public void TheSavedMaskIsTransparentInsideTheDraggedZonesOnly()
        {
            string file = Path.Combine(dir, "auto.jfa");
            using (CreaAutomatico form = new CreaAutomatico())
            {
                form.init_from_jfa(Helpers.Face(dir));
                // Dragged either way round, a drag gives the ellipse inside its rectangle.
                Drag(form, new Point(40, 30), new Point(10, 10));
                form.radioOcchio2.Checked = true;
                Drag(form, new Point(60, 10), new Point(90, 30));
                form.Salva(file);
            }
            Bitmap mask = Helpers.Entry(file, "mask.png");
            Assert.Equal(0, mask.GetPixel(25, 20).A);
            Assert.Equal(0, mask.GetPixel(75, 20).A);
            Assert.Equal(255, mask.GetPixel(11, 11).A);
            Assert.Equal(255, mask.GetPixel(50, 45).A);
            using (fFace face = new fFace(new string[] { file }))
            {
                face.Show();
                Application.DoEvents();
                RectangleF zone = Helpers.Get<GraphicsPath>(face, "path1").GetBounds();
                Assert.True(zone.Left >= 10 && zone.Right <= 40 && zone.Width > 25, zone.ToString());
            }
        }

        [Fact]
        public void SaveWithoutBothZonesSaysSo()
        {
            using (CreaAutomatico form = new CreaAutomatico())
            {
                Assert.Equal(new[] { Helpers.Text("MissingZones") }, Helpers.Messages(() => Helpers.Click(form, "btnSalva_Click")));
                Assert.Equal(DialogResult.None, form.DialogResult);
            }
        }

        [Fact]
        public void TheEyePopupOpensJustBelowTheComboWhateverBordersItsHosts()
        {
            using (Form form = new Form())
            {
                // A bare Xvfb has no title bar; a bordered panel moves the client area all the same.
                Panel panel = new Panel();
                panel.BorderStyle = BorderStyle.Fixed3D;
                panel.Location = new Point(20, 30);
                EyeComboBoxEx combo = new EyeComboBoxEx();
                combo.Location = new Point(5, 6);
                panel.Controls.Add(combo);
                form.Controls.Add(panel);
                form.Show();
                Application.DoEvents();
                Helpers.Call(combo, "OnDropDown", EventArgs.Empty);
                EyeComboBoxPopup popup = Helpers.Get<EyeComboBoxPopup>(combo, "_popup");
                Assert.Equal(combo.PointToScreen(new Point(0, combo.Height)), popup.Location);
                popup.Close();
            }
        }

        [Fact]
        public void AMissingFolderLeavesThePopupEmptyAndAClearedSelectionPassesNoEye()
        {
            using (EyeComboBoxPopup popup = new EyeComboBoxPopup())
            {
                popup.txtCartella.Text = Path.Combine(dir, "missing");
                Helpers.Click(popup, "btnShow_Click");
                Assert.Empty(popup.lstOcchi.Items);
                int eyes = 0;
                popup.Occhio += delegate { eyes++; };
                Helpers.Click(popup, "lstOcchi_SelectedIndexChanged");
                Assert.Equal(0, eyes);
            }
        }

        [Fact]
        public void ThePopupListsPngThenBmpThenGifAndTheComboTakesTheEyeAtFullSize()
        {
            Helpers.Picture(Color.Red, 20, 20).Save(Path.Combine(dir, "a.gif"), System.Drawing.Imaging.ImageFormat.Gif);
            Helpers.Picture(Color.Green, 40, 40).Save(Path.Combine(dir, "b.bmp"), System.Drawing.Imaging.ImageFormat.Bmp);
            Helpers.Picture(Color.Blue, 10, 10).Save(Path.Combine(dir, "c.png"));
            using (CreaAutomatico form = new CreaAutomatico())
            using (EyeComboBoxPopup popup = new EyeComboBoxPopup())
            {
                popup.txtCartella.Text = dir;
                popup.Show();
                Assert.Equal(new[] { "c", "b", "a" }, popup.lstOcchi.Items.Cast<ListViewItem>().Select(i => i.Text));
                popup.Occhio += delegate (object sender, Anteprima eye) { Helpers.Call(form.cmbOcchio, "popup_Occhio", sender, eye); };
                popup.lstOcchi.Items[1].Selected = true;
                Assert.Equal(new Size(40, 40), Helpers.Get<Bitmap>(form, "pupilla").Size);
                Assert.Equal(new Size(32, 32), ((Anteprima)form.cmbOcchio.SelectedItem).image.Size);
            }
        }
    }
}
