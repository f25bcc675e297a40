using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Windows.Forms;
using ICSharpCode.SharpZipLib.Zip;
using Xunit;

namespace EyeRoller.Tests
{
    public class FaceTests : IDisposable
    {
        private readonly string dir = Helpers.TempDir();
        private fFace face;

        public void Dispose()
        {
            if (face != null)
                face.Dispose();
        }

        // The window as Main builds it for a .jfa given on the command line.
        private fFace Open(string file)
        {
            face = new fFace(new string[] { file });
            face.Show();
            Application.DoEvents();
            return face;
        }

        // One timer tick with the cursor on that point of the window.
        private void TickAt(int x, int y)
        {
            Cursor.Position = face.PointToScreen(new Point(x, y));
            Helpers.Call(face, "timer1_Tick", face, EventArgs.Empty);
        }

        // One paint of the window, as the timer's Invalidate brings.
        private void Paint()
        {
            using (Bitmap b = new Bitmap(face.Width, face.Height))
            using (Graphics g = Graphics.FromImage(b))
            {
                Helpers.Call(face, "OnPaint", new PaintEventArgs(g, face.ClientRectangle));
            }
        }

        private Point Pupil1 { get { return Helpers.Get<Point>(face, "pupilla_c"); } }

        private Point Pupil2 { get { return Helpers.Get<Point>(face, "pupilla2_c"); } }

        [Fact]
        public void ASavedFaceOpensWithItsPicturesAndZones()
        {
            // The first zone is an open outline, as fCrea3 draws it by hand.
            GraphicsPath outline = new GraphicsPath();
            outline.AddLines(new Point[] { new Point(10, 10), new Point(40, 10), new Point(40, 30), new Point(10, 30) });
            string file = Path.Combine(dir, "drawn.jfa");
            fCrea.SalvaFaccia(file, Helpers.Picture(Color.Tan, 100, 60), Helpers.Mask(true), Helpers.Picture(Color.Black, 8, 8),
                outline, Helpers.Zone(Helpers.Hole2));

            Open(file);
            Assert.Equal(file, Helpers.Get<string>(face, "m_file"));
            Assert.Equal(new Size(100, 60), face.Size);
            Assert.Equal("drawn", Helpers.Get<string>(face, "face_name"));
            Assert.Equal("", Helpers.Get<string>(face, "face_author"));
            Assert.Equal(new RectangleF(10, 10, 30, 20), Helpers.Get<GraphicsPath>(face, "path1").GetBounds());
            Assert.Equal(new RectangleF(Helpers.Hole2.Location, Helpers.Hole2.Size), Helpers.Get<GraphicsPath>(face, "path2").GetBounds());
            Assert.False(Helpers.Get<LinkLabel>(face, "linkLabel1").Visible);
        }

        [Fact]
        public void ThePlaceholderShowsTheLinkAndTheFaceHidesItAgain()
        {
            Open(Helpers.Face(dir));
            LinkLabel link = Helpers.Get<LinkLabel>(face, "linkLabel1");
            Helpers.Click(face, "menuSuspend_Click");
            Paint();
            Assert.True(link.Visible);
            Helpers.Click(face, "menuSuspend_Click");
            Paint();
            Assert.False(link.Visible);
        }

        [Fact]
        public void AFaceWithoutItsMaskIsRefused()
        {
            string file = Helpers.Without(Helpers.Face(dir), "mask.png");
            face = new fFace(new string[0]);
            bool loaded = true;
            Assert.Equal(new[] { Helpers.Text("CantLoad") }, Helpers.Messages(() => loaded = face.LoadFromFile(file)));
            Assert.False(loaded);
            Assert.Null(Helpers.Get<string>(face, "m_file"));
            Assert.False(Helpers.Get<Timer>(face, "timer1").Enabled);
        }

        [Fact]
        public void AnIncompleteSecondFaceIsRefusedAndTheFirstStays()
        {
            string file = Helpers.Face(dir);
            Open(file);
            Bitmap picture = Helpers.Get<Bitmap>(face, "img_fondo");
            bool loaded = true;
            Assert.Equal(new[] { Helpers.Text("CantLoad") }, Helpers.Messages(() => loaded = face.LoadFromFile(Helpers.Without(file, "mask.png"))));
            Assert.False(loaded);
            Assert.Same(picture, Helpers.Get<Bitmap>(face, "img_fondo"));
        }

        [Fact]
        public void AFolderEntryInTheFileIsSkipped()
        {
            string file = Helpers.Face(dir);
            using (ZipFile zip = new ZipFile(file))
            {
                zip.BeginUpdate();
                zip.AddDirectory("extra");
                zip.CommitUpdate();
            }
            Open(file);
            Assert.Equal(file, Helpers.Get<string>(face, "m_file"));
        }

        [Fact]
        public void PupilsFollowTheCursorInsideTheirZonesAndStopAtTheEdge()
        {
            Open(Helpers.Face(dir));
            // Inside the first zone: the 8x8 pupil is centred on the cursor; the second eye takes
            // its zone's nearest corner.
            TickAt(20, 15);
            Assert.Equal(new Point(16, 11), Pupil1);
            Assert.Equal(new Point(56, 6), Pupil2);
            // In the window but outside both zones.
            TickAt(50, 45);
            Assert.Equal(new Point(36, 26), Pupil1);
            Assert.Equal(new Point(56, 26), Pupil2);
        }

        [Fact]
        public void OutsideTheWindowThePupilsMoveOnlyWithFollowOutside()
        {
            Open(Helpers.Face(dir));
            TickAt(20, 15);
            TickAt(150, 15);
            Assert.Equal(new Point(16, 11), Pupil1);
            Helpers.Click(face, "menuSett_followoutside_Click");
            TickAt(150, 15);
            Assert.Equal(new Point(36, 6), Pupil1);
        }

        [Fact]
        public void ALockedEyeStaysWhileTheOtherMoves()
        {
            Open(Helpers.Face(dir));
            TickAt(20, 15);
            Helpers.Click(face, "menuLock_sx_Click");
            TickAt(70, 20);
            Assert.Equal(new Point(16, 11), Pupil1);
            Assert.Equal(new Point(66, 16), Pupil2);
            Helpers.Click(face, "menuLock_sx_Click");
            Helpers.Click(face, "menuLock_dx_Click");
            TickAt(25, 20);
            Assert.Equal(new Point(21, 16), Pupil1);
            Assert.Equal(new Point(66, 16), Pupil2);
        }

        [Fact]
        public void CrossEyedMirrorsTheSecondEyesTarget()
        {
            Open(Helpers.Face(dir));
            Helpers.Click(face, "menuStrabico_Click");
            TickAt(20, 15);
            Assert.Equal(new Point(16, 11), Pupil1);
            Assert.Equal(new Point(76, 11), Pupil2);
        }

        [Fact]
        public void ConvertStringByteRect2PathJoinsTheRectangles()
        {
            GraphicsPath path = fFace.ConvertStringByteRect2Path("0;0;10;5|20;30;4;6");
            Assert.Equal(8, path.PointCount);
            Assert.True(path.IsVisible(5, 2));
            Assert.True(path.IsVisible(22, 33));
            Assert.False(path.IsVisible(15, 15));
            Assert.Equal(new RectangleF(0, 0, 24, 36), path.GetBounds());
        }
    }
}
