using System;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using BrinoNor;
using ICSharpCode.SharpZipLib.Zip;

namespace EyeRoller
{
    // Creates a face without a hand-drawn mask: the eye zones are dragged
    // on the face picture, the mask is the face with the zones cut out and
    // the pupil is the eye picked in the combo.
    public class CreaAutomatico : Form
    {
        private Bitmap faccia;
        private Bitmap pupilla;
        private GraphicsPath zona1;
        private GraphicsPath zona2;
        private Point inizio;
        private Transl tr = new Transl();

        public CreaAutomatico()
        {
            InitializeComponent();
            Icon = BrinoNor.Utils.RisorseEmbedded.GetIcona("EyeRoller.App.ico");
        }

        #region C# Managed code
        internal System.Windows.Forms.PictureBox picFaccia;
        internal EyeComboBoxEx cmbOcchio;
        internal System.Windows.Forms.RadioButton radioOcchio1;
        internal System.Windows.Forms.RadioButton radioOcchio2;
        private System.Windows.Forms.Button btnFaccia;
        private System.Windows.Forms.Button btnSalva;

        private void InitializeComponent()
        {
            this.picFaccia = new System.Windows.Forms.PictureBox();
            this.cmbOcchio = new EyeComboBoxEx();
            this.radioOcchio1 = new System.Windows.Forms.RadioButton();
            this.radioOcchio2 = new System.Windows.Forms.RadioButton();
            this.btnFaccia = new System.Windows.Forms.Button();
            this.btnSalva = new System.Windows.Forms.Button();
            this.SuspendLayout();
            //
            // btnFaccia
            //
            this.btnFaccia.Location = new System.Drawing.Point(8, 8);
            this.btnFaccia.Size = new System.Drawing.Size(120, 26);
            this.btnFaccia.Text = "Face picture...";
            this.btnFaccia.Click += new System.EventHandler(this.btnFaccia_Click);
            //
            // cmbOcchio: the item's 32x32 thumbnail is drawn by OnDrawItem.
            //
            this.cmbOcchio.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbOcchio.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbOcchio.ItemHeight = 34;
            this.cmbOcchio.Location = new System.Drawing.Point(136, 8);
            this.cmbOcchio.Size = new System.Drawing.Size(120, 40);
            this.cmbOcchio.SelectedIndexChanged += new System.EventHandler(this.cmbOcchio_SelectedIndexChanged);
            //
            // radioOcchio1
            //
            this.radioOcchio1.Checked = true;
            this.radioOcchio1.Location = new System.Drawing.Point(264, 6);
            this.radioOcchio1.Size = new System.Drawing.Size(96, 20);
            this.radioOcchio1.Text = "First eye";
            //
            // radioOcchio2
            //
            this.radioOcchio2.Location = new System.Drawing.Point(264, 28);
            this.radioOcchio2.Size = new System.Drawing.Size(96, 20);
            this.radioOcchio2.Text = "Second eye";
            //
            // btnSalva
            //
            this.btnSalva.Location = new System.Drawing.Point(368, 8);
            this.btnSalva.Size = new System.Drawing.Size(80, 26);
            this.btnSalva.Text = "Save";
            this.btnSalva.Click += new System.EventHandler(this.btnSalva_Click);
            //
            // picFaccia: a drag on it sets the checked eye's zone.
            //
            this.picFaccia.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.picFaccia.Location = new System.Drawing.Point(8, 56);
            this.picFaccia.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picFaccia.MouseDown += new System.Windows.Forms.MouseEventHandler(this.picFaccia_MouseDown);
            this.picFaccia.MouseMove += new System.Windows.Forms.MouseEventHandler(this.picFaccia_MouseMove);
            this.picFaccia.Paint += new System.Windows.Forms.PaintEventHandler(this.picFaccia_Paint);
            //
            // CreaAutomatico
            //
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(456, 400);
            this.Controls.Add(this.btnFaccia);
            this.Controls.Add(this.cmbOcchio);
            this.Controls.Add(this.radioOcchio1);
            this.Controls.Add(this.radioOcchio2);
            this.Controls.Add(this.btnSalva);
            this.Controls.Add(this.picFaccia);
            this.Name = "CreaAutomatico";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Automatic mode";
            this.ResumeLayout(false);
        }
        #endregion

        private void btnFaccia_Click(object sender, EventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Filter = "Image files|*.jpg;*.jpeg;*.gif;*.png;*.bmp;*.tga";
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                faccia = EyeComboBoxPopup.imageToPicture(dialog.FileName);
                picFaccia.Image = faccia;
            }
        }

        private void cmbOcchio_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The eye read from a .jfa has no file: its pupil is already set.
            Anteprima occhio = (Anteprima)cmbOcchio.SelectedItem;
            if (occhio.path != null)
                pupilla = EyeComboBoxPopup.imageToPicture(occhio.path);
        }

        private void picFaccia_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
                inizio = new Point(e.X, e.Y);
        }

        private void picFaccia_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
                return;

            // The zone is the ellipse inside the dragged rectangle, whichever way it was dragged.
            GraphicsPath zona = new GraphicsPath();
            zona.AddEllipse(Math.Min(inizio.X, e.X), Math.Min(inizio.Y, e.Y),
                Math.Abs(e.X - inizio.X), Math.Abs(e.Y - inizio.Y));
            if (radioOcchio1.Checked)
                zona1 = zona;
            else
                zona2 = zona;
            picFaccia.Invalidate();
        }

        private void picFaccia_Paint(object sender, PaintEventArgs e)
        {
            if (zona1 != null)
                e.Graphics.DrawPath(Pens.Red, zona1);
            if (zona2 != null)
                e.Graphics.DrawPath(Pens.Blue, zona2);
        }

        private void btnSalva_Click(object sender, EventArgs e)
        {
            if (faccia == null || pupilla == null || zona1 == null || zona2 == null)
            {
                MessageBox.Show(tr.GetString("MissingZones"), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            SaveFileDialog dialog = new SaveFileDialog();
            dialog.Filter = "EyeRoller Face (.jfa)|*.jfa";
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                Salva(dialog.FileName);
                DialogResult = DialogResult.OK;
            }
        }

        // The mask is a copy of the face with the two zones made fully transparent.
        internal void Salva(string file)
        {
            Bitmap maschera = new Bitmap(faccia.Width, faccia.Height, PixelFormat.Format32bppArgb);
            using (Graphics g = Graphics.FromImage(maschera))
            {
                g.DrawImage(faccia, 0, 0, faccia.Width, faccia.Height);
                g.CompositingMode = CompositingMode.SourceCopy;
                g.FillPath(Brushes.Transparent, zona1);
                g.FillPath(Brushes.Transparent, zona2);
            }
            fCrea.SalvaFaccia(file, faccia, maschera, pupilla, zona1, zona2);
        }

        // Reads a .jfa into the form as fFace.LoadFromFile does; the mask is made anew on saving.
        internal bool init_from_jfa(string file)
        {
            DataSet ds = new DataSet();
            Bitmap face = null, pupil = null;
            ZipInputStream zip = new ZipInputStream(File.OpenRead(file));
            ZipEntry entry;
            try
            {
                while ((entry = zip.GetNextEntry()) != null)
                {
                    MemoryStream entryStream = new MemoryStream();
                    zip.CopyTo(entryStream);
                    entryStream.Seek(0, SeekOrigin.Begin);

                    if (entry.Name.EndsWith("properties.xml"))
                        ds.ReadXml(entryStream);
                    else if (Path.GetFileNameWithoutExtension(entry.Name) == "face")
                        face = (Bitmap)Image.FromStream(entryStream);
                    else if (Path.GetFileNameWithoutExtension(entry.Name) == "pupil")
                        pupil = (Bitmap)Image.FromStream(entryStream);
                }
            }
            finally
            {
                zip.Close();
            }

            if (ds.Tables.Count == 0 || face == null || pupil == null)
            {
                MessageBox.Show(tr.GetString("CantLoad"), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            faccia = face;
            picFaccia.Image = faccia;
            pupilla = pupil;
            cmbOcchio.Items.Clear();
            cmbOcchio.Items.Add(new Anteprima(null, new Bitmap(pupil, 32, 32)));
            cmbOcchio.SelectedIndex = 0;

            DataRow r = ds.Tables["face"].Rows[0];
            zona1 = fFace.ConvertStringByteRect2Path(r["path1"].ToString());
            zona2 = fFace.ConvertStringByteRect2Path(r["path2"].ToString());
            return true;
        }
    }
}
