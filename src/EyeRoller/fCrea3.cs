/*
 * Lets the user define two zone outlines over a picture, either by dragging with the left mouse
 * button or by guessing each from the transparent pixels of the image file at pathName inside
 * rettangoloDefZona1 or rettangoloDefZona2. The checked radio button decides which of zona1Bordi
 * and zona2Bordi receives drawn segments or guessed borders, and which one is painted. Mouse down
 * resets that path and stores point1, and each later move adds a segment from point1 and then
 * advances it. button4 returns OK only once both paths hold more than two points.
 */
using BrinoNor;
using BrinoNor.Utils;
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Resources;
using System.Windows.Forms;

namespace EyeRoller
{
	public partial class fCrea3 : Form
	{
		internal GraphicsPath zona1Bordi = new GraphicsPath();

		internal GraphicsPath zona2Bordi = new GraphicsPath();

		public PictureBox PictureBox1;

		private Button button4;

		private System.Windows.Forms.Label label1;

		private RadioButton radioZone2;

		private RadioButton radioZone1;

		private Button btnIndovinabordi;

		private LabelTip labelTip1;

		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Last mouse position seen while dragging; each new segment starts here.
		/// </summary>
		private Point point1;

		internal Rectangle rettangoloDefZona1;

		internal Rectangle rettangoloDefZona2;

		internal string pathName;

		private Transl Tr = new Transl();

		public fCrea3()
		{
			InitializeComponent();
			base.Icon = RisorseEmbedded.GetIcona("EyeRoller.App.ico");
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(fCrea3));
			PictureBox1 = new PictureBox();
			button4 = new Button();
			label1 = new System.Windows.Forms.Label();
			radioZone2 = new RadioButton();
			radioZone1 = new RadioButton();
			btnIndovinabordi = new Button();
			labelTip1 = new LabelTip();
			SuspendLayout();
			PictureBox1.AccessibleDescription = resources.GetString("pictureBox1.AccessibleDescription");
			PictureBox1.AccessibleName = resources.GetString("pictureBox1.AccessibleName");
			PictureBox1.Anchor = (AnchorStyles)resources.GetObject("pictureBox1.Anchor");
			PictureBox1.BackgroundImage = (Image)resources.GetObject("pictureBox1.BackgroundImage");
			PictureBox1.Dock = (DockStyle)resources.GetObject("pictureBox1.Dock");
			PictureBox1.Enabled = (bool)resources.GetObject("pictureBox1.Enabled");
			PictureBox1.Font = (System.Drawing.Font)resources.GetObject("pictureBox1.Font");
			labelTip1.SetHelpString(PictureBox1, resources.GetString("pictureBox1.HelpText"));
			PictureBox1.Image = (Image)resources.GetObject("pictureBox1.Image");
			PictureBox1.ImeMode = (ImeMode)resources.GetObject("pictureBox1.ImeMode");
			PictureBox1.Location = (Point)resources.GetObject("pictureBox1.Location");
			PictureBox1.Name = "pictureBox1";
			PictureBox1.RightToLeft = (RightToLeft)resources.GetObject("pictureBox1.RightToLeft");
			PictureBox1.Size = (Size)resources.GetObject("pictureBox1.Size");
			PictureBox1.SizeMode = (PictureBoxSizeMode)resources.GetObject("pictureBox1.SizeMode");
			PictureBox1.TabIndex = (int)resources.GetObject("pictureBox1.TabIndex");
			PictureBox1.TabStop = false;
			PictureBox1.Text = resources.GetString("pictureBox1.Text");
			PictureBox1.Visible = (bool)resources.GetObject("pictureBox1.Visible");
			PictureBox1.Resize += new EventHandler(fCrea3_Resize);
			PictureBox1.Paint += new PaintEventHandler(PictureBox1_Paint);
			PictureBox1.MouseUp += new MouseEventHandler(PictureBox1_MouseUp);
			PictureBox1.MouseMove += new MouseEventHandler(PictureBox1_MouseMove);
			PictureBox1.MouseDown += new MouseEventHandler(PictureBox1_MouseDown);
			button4.AccessibleDescription = resources.GetString("button4.AccessibleDescription");
			button4.AccessibleName = resources.GetString("button4.AccessibleName");
			button4.Anchor = (AnchorStyles)resources.GetObject("button4.Anchor");
			button4.BackgroundImage = (Image)resources.GetObject("button4.BackgroundImage");
			button4.Dock = (DockStyle)resources.GetObject("button4.Dock");
			button4.Enabled = (bool)resources.GetObject("button4.Enabled");
			button4.FlatStyle = (FlatStyle)resources.GetObject("button4.FlatStyle");
			button4.Font = (System.Drawing.Font)resources.GetObject("button4.Font");
			labelTip1.SetHelpString(button4, resources.GetString("button4.HelpText"));
			button4.Image = (Image)resources.GetObject("button4.Image");
			button4.ImageAlign = (ContentAlignment)resources.GetObject("button4.ImageAlign");
			button4.ImageIndex = (int)resources.GetObject("button4.ImageIndex");
			button4.ImeMode = (ImeMode)resources.GetObject("button4.ImeMode");
			button4.Location = (Point)resources.GetObject("button4.Location");
			button4.Name = "button4";
			button4.RightToLeft = (RightToLeft)resources.GetObject("button4.RightToLeft");
			button4.Size = (Size)resources.GetObject("button4.Size");
			button4.TabIndex = (int)resources.GetObject("button4.TabIndex");
			button4.Text = resources.GetString("button4.Text");
			button4.TextAlign = (ContentAlignment)resources.GetObject("button4.TextAlign");
			button4.Visible = (bool)resources.GetObject("button4.Visible");
			button4.Click += new EventHandler(button4_Click);
			label1.AccessibleDescription = resources.GetString("label1.AccessibleDescription");
			label1.AccessibleName = resources.GetString("label1.AccessibleName");
			label1.Anchor = (AnchorStyles)resources.GetObject("label1.Anchor");
			label1.AutoSize = (bool)resources.GetObject("label1.AutoSize");
			label1.Dock = (DockStyle)resources.GetObject("label1.Dock");
			label1.Enabled = (bool)resources.GetObject("label1.Enabled");
			label1.Font = (System.Drawing.Font)resources.GetObject("label1.Font");
			labelTip1.SetHelpString(label1, resources.GetString("label1.HelpText"));
			label1.Image = (Image)resources.GetObject("label1.Image");
			label1.ImageAlign = (ContentAlignment)resources.GetObject("label1.ImageAlign");
			label1.ImageIndex = (int)resources.GetObject("label1.ImageIndex");
			label1.ImeMode = (ImeMode)resources.GetObject("label1.ImeMode");
			label1.Location = (Point)resources.GetObject("label1.Location");
			label1.Name = "label1";
			label1.RightToLeft = (RightToLeft)resources.GetObject("label1.RightToLeft");
			label1.Size = (Size)resources.GetObject("label1.Size");
			label1.TabIndex = (int)resources.GetObject("label1.TabIndex");
			label1.Text = resources.GetString("label1.Text");
			label1.TextAlign = (ContentAlignment)resources.GetObject("label1.TextAlign");
			label1.Visible = (bool)resources.GetObject("label1.Visible");
			radioZone2.AccessibleDescription = resources.GetString("radioZone2.AccessibleDescription");
			radioZone2.AccessibleName = resources.GetString("radioZone2.AccessibleName");
			radioZone2.Anchor = (AnchorStyles)resources.GetObject("radioZone2.Anchor");
			radioZone2.Appearance = (Appearance)resources.GetObject("radioZone2.Appearance");
			radioZone2.BackgroundImage = (Image)resources.GetObject("radioZone2.BackgroundImage");
			radioZone2.CheckAlign = (ContentAlignment)resources.GetObject("radioZone2.CheckAlign");
			radioZone2.Dock = (DockStyle)resources.GetObject("radioZone2.Dock");
			radioZone2.Enabled = (bool)resources.GetObject("radioZone2.Enabled");
			radioZone2.FlatStyle = (FlatStyle)resources.GetObject("radioZone2.FlatStyle");
			radioZone2.Font = (System.Drawing.Font)resources.GetObject("radioZone2.Font");
			labelTip1.SetHelpString(radioZone2, resources.GetString("radioZone2.HelpText"));
			radioZone2.Image = (Image)resources.GetObject("radioZone2.Image");
			radioZone2.ImageAlign = (ContentAlignment)resources.GetObject("radioZone2.ImageAlign");
			radioZone2.ImageIndex = (int)resources.GetObject("radioZone2.ImageIndex");
			radioZone2.ImeMode = (ImeMode)resources.GetObject("radioZone2.ImeMode");
			radioZone2.Location = (Point)resources.GetObject("radioZone2.Location");
			radioZone2.Name = "radioZone2";
			radioZone2.RightToLeft = (RightToLeft)resources.GetObject("radioZone2.RightToLeft");
			radioZone2.Size = (Size)resources.GetObject("radioZone2.Size");
			radioZone2.TabIndex = (int)resources.GetObject("radioZone2.TabIndex");
			radioZone2.Text = resources.GetString("radioZone2.Text");
			radioZone2.TextAlign = (ContentAlignment)resources.GetObject("radioZone2.TextAlign");
			radioZone2.Visible = (bool)resources.GetObject("radioZone2.Visible");
			radioZone2.CheckedChanged += new EventHandler(radioZone_CheckedChanged);
			radioZone1.AccessibleDescription = resources.GetString("radioZone1.AccessibleDescription");
			radioZone1.AccessibleName = resources.GetString("radioZone1.AccessibleName");
			radioZone1.Anchor = (AnchorStyles)resources.GetObject("radioZone1.Anchor");
			radioZone1.Appearance = (Appearance)resources.GetObject("radioZone1.Appearance");
			radioZone1.BackgroundImage = (Image)resources.GetObject("radioZone1.BackgroundImage");
			radioZone1.CheckAlign = (ContentAlignment)resources.GetObject("radioZone1.CheckAlign");
			radioZone1.Dock = (DockStyle)resources.GetObject("radioZone1.Dock");
			radioZone1.Enabled = (bool)resources.GetObject("radioZone1.Enabled");
			radioZone1.FlatStyle = (FlatStyle)resources.GetObject("radioZone1.FlatStyle");
			radioZone1.Font = (System.Drawing.Font)resources.GetObject("radioZone1.Font");
			labelTip1.SetHelpString(radioZone1, resources.GetString("radioZone1.HelpText"));
			radioZone1.Image = (Image)resources.GetObject("radioZone1.Image");
			radioZone1.ImageAlign = (ContentAlignment)resources.GetObject("radioZone1.ImageAlign");
			radioZone1.ImageIndex = (int)resources.GetObject("radioZone1.ImageIndex");
			radioZone1.ImeMode = (ImeMode)resources.GetObject("radioZone1.ImeMode");
			radioZone1.Location = (Point)resources.GetObject("radioZone1.Location");
			radioZone1.Name = "radioZone1";
			radioZone1.RightToLeft = (RightToLeft)resources.GetObject("radioZone1.RightToLeft");
			radioZone1.Size = (Size)resources.GetObject("radioZone1.Size");
			radioZone1.TabIndex = (int)resources.GetObject("radioZone1.TabIndex");
			radioZone1.Text = resources.GetString("radioZone1.Text");
			radioZone1.TextAlign = (ContentAlignment)resources.GetObject("radioZone1.TextAlign");
			radioZone1.Visible = (bool)resources.GetObject("radioZone1.Visible");
			radioZone1.CheckedChanged += new EventHandler(radioZone_CheckedChanged);
			btnIndovinabordi.AccessibleDescription = resources.GetString("btnIndovinabordi.AccessibleDescription");
			btnIndovinabordi.AccessibleName = resources.GetString("btnIndovinabordi.AccessibleName");
			btnIndovinabordi.Anchor = (AnchorStyles)resources.GetObject("btnIndovinabordi.Anchor");
			btnIndovinabordi.BackgroundImage = (Image)resources.GetObject("btnIndovinabordi.BackgroundImage");
			btnIndovinabordi.Dock = (DockStyle)resources.GetObject("btnIndovinabordi.Dock");
			btnIndovinabordi.Enabled = (bool)resources.GetObject("btnIndovinabordi.Enabled");
			btnIndovinabordi.FlatStyle = (FlatStyle)resources.GetObject("btnIndovinabordi.FlatStyle");
			btnIndovinabordi.Font = (System.Drawing.Font)resources.GetObject("btnIndovinabordi.Font");
			labelTip1.SetHelpString(btnIndovinabordi, resources.GetString("btnIndovinabordi.HelpText"));
			btnIndovinabordi.Image = (Image)resources.GetObject("btnIndovinabordi.Image");
			btnIndovinabordi.ImageAlign = (ContentAlignment)resources.GetObject("btnIndovinabordi.ImageAlign");
			btnIndovinabordi.ImageIndex = (int)resources.GetObject("btnIndovinabordi.ImageIndex");
			btnIndovinabordi.ImeMode = (ImeMode)resources.GetObject("btnIndovinabordi.ImeMode");
			btnIndovinabordi.Location = (Point)resources.GetObject("btnIndovinabordi.Location");
			btnIndovinabordi.Name = "btnIndovinabordi";
			btnIndovinabordi.RightToLeft = (RightToLeft)resources.GetObject("btnIndovinabordi.RightToLeft");
			btnIndovinabordi.Size = (Size)resources.GetObject("btnIndovinabordi.Size");
			btnIndovinabordi.TabIndex = (int)resources.GetObject("btnIndovinabordi.TabIndex");
			btnIndovinabordi.Text = resources.GetString("btnIndovinabordi.Text");
			btnIndovinabordi.TextAlign = (ContentAlignment)resources.GetObject("btnIndovinabordi.TextAlign");
			btnIndovinabordi.Visible = (bool)resources.GetObject("btnIndovinabordi.Visible");
			btnIndovinabordi.Click += new EventHandler(btnIndovinabordi_Click);
			labelTip1.AccessibleDescription = resources.GetString("labelTip1.AccessibleDescription");
			labelTip1.AccessibleName = resources.GetString("labelTip1.AccessibleName");
			labelTip1.Anchor = (AnchorStyles)resources.GetObject("labelTip1.Anchor");
			labelTip1.AutoSize = (bool)resources.GetObject("labelTip1.AutoSize");
			labelTip1.Dock = (DockStyle)resources.GetObject("labelTip1.Dock");
			labelTip1.Enabled = (bool)resources.GetObject("labelTip1.Enabled");
			labelTip1.Font = (System.Drawing.Font)resources.GetObject("labelTip1.Font");
			labelTip1.ForeColor = SystemColors.ControlDarkDark;
			labelTip1.Image = (Image)resources.GetObject("labelTip1.Image");
			labelTip1.ImageAlign = (ContentAlignment)resources.GetObject("labelTip1.ImageAlign");
			labelTip1.ImageIndex = (int)resources.GetObject("labelTip1.ImageIndex");
			labelTip1.ImeMode = (ImeMode)resources.GetObject("labelTip1.ImeMode");
			labelTip1.Location = (Point)resources.GetObject("labelTip1.Location");
			labelTip1.Name = "labelTip1";
			labelTip1.RightToLeft = (RightToLeft)resources.GetObject("labelTip1.RightToLeft");
			labelTip1.Size = (Size)resources.GetObject("labelTip1.Size");
			labelTip1.TabIndex = (int)resources.GetObject("labelTip1.TabIndex");
			labelTip1.TextAlign = (ContentAlignment)resources.GetObject("labelTip1.TextAlign");
			labelTip1.Visible = (bool)resources.GetObject("labelTip1.Visible");
			AcceptButton = button4;
			AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			AccessibleName = resources.GetString("$this.AccessibleName");
			AutoScaleBaseSize = (Size)resources.GetObject("$this.AutoScaleBaseSize");
			AutoScroll = (bool)resources.GetObject("$this.AutoScroll");
			AutoScrollMargin = (Size)resources.GetObject("$this.AutoScrollMargin");
			AutoScrollMinSize = (Size)resources.GetObject("$this.AutoScrollMinSize");
			BackgroundImage = (Image)resources.GetObject("$this.BackgroundImage");
			base.ClientSize = (Size)resources.GetObject("$this.ClientSize");
			base.Controls.Add(labelTip1);
			base.Controls.Add(btnIndovinabordi);
			base.Controls.Add(radioZone2);
			base.Controls.Add(radioZone1);
			base.Controls.Add(label1);
			base.Controls.Add(button4);
			base.Controls.Add(PictureBox1);
			base.Enabled = (bool)resources.GetObject("$this.Enabled");
			Font = (System.Drawing.Font)resources.GetObject("$this.Font");
			base.FormBorderStyle = FormBorderStyle.FixedSingle;
			labelTip1.SetHelpString(this, resources.GetString("$this.HelpText"));
			base.Icon = (Icon)resources.GetObject("$this.Icon");
			base.ImeMode = (ImeMode)resources.GetObject("$this.ImeMode");
			base.Location = (Point)resources.GetObject("$this.Location");
			base.MaximizeBox = false;
			base.MaximumSize = (Size)resources.GetObject("$this.MaximumSize");
			base.MinimizeBox = false;
			base.MinimumSize = (Size)resources.GetObject("$this.MinimumSize");
			base.Name = "fCrea3";
			RightToLeft = (RightToLeft)resources.GetObject("$this.RightToLeft");
			base.StartPosition = (FormStartPosition)resources.GetObject("$this.StartPosition");
			Text = resources.GetString("$this.Text");
			base.Load += new EventHandler(fCrea3_Load);
			ResumeLayout(false);
		}

		private void fCrea3_Resize(object sender, EventArgs e)
		{
			// Sizes the form to the picture box: width is its right edge plus 20, height its
			// bottom plus its top offset, so Top 8 and Bottom 300 give 308.
			base.Size = new Size(PictureBox1.Right + 20, PictureBox1.Bottom + PictureBox1.Top);
		}

		private void button4_Click(object sender, EventArgs e)
		{
			// Reset or untouched paths hold no points, so both zones need a drawn or guessed
			// outline before the dialog can return OK.
			if (zona1Bordi.PathData.Points.Length > 2 && zona2Bordi.PathData.Points.Length > 2)
			{
				base.DialogResult = DialogResult.OK;
				Close();
			}
			else
			{
				MessageBox.Show(label1.Text, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
		}

		/// <summary>
		/// Builds a point ring from the region's horizontal scan rectangles: unit steps along the
		/// first scan's top, the right end of each middle scan, the last scan walked back from
		/// Left+Width to Left+1, then each scan's left end going up to the second. Scans (0,0,3,1),
		/// (0,1,5,1), (1,2,2,1) give (0,0),(1,0),(2,0),(5,1),(3,2),(2,2),(1,2),(0,1).
		/// </summary>
		internal static PointF[] GetContourPoints(GraphicsPath path)
		{
			Region region = new Region(path);
			Matrix matrix = new Matrix();
			RectangleF[] regionScans = region.GetRegionScans(matrix);
			ArrayList arrayList = new ArrayList();
			for (int i = 0; i < regionScans[0].Width; i++)
			{
				arrayList.Add(new PointF(regionScans[0].Left + i, regionScans[0].Top));
			}
			for (int j = 1; j < regionScans.Length - 1; j++)
			{
				arrayList.Add(new PointF(regionScans[j].Right, regionScans[j].Top));
			}
			for (int k = Convert.ToInt32(regionScans[regionScans.Length - 1].Width); k >= 1; k--)
			{
				arrayList.Add(new PointF(regionScans[regionScans.Length - 1].Left + k, regionScans[regionScans.Length - 1].Top));
			}
			for (int l = regionScans.Length - 1; l >= 1; l--)
			{
				arrayList.Add(new PointF(regionScans[l].Left, regionScans[l].Top));
			}
			return (PointF[])arrayList.ToArray(typeof(PointF));
		}

		/// <summary>
		/// Same walk as the path overload, but returns null when the region has no scans.
		/// </summary>
		internal static PointF[] GetContourPoints(Region region)
		{
			Matrix matrix = new Matrix();
			RectangleF[] regionScans = region.GetRegionScans(matrix);
			matrix.Dispose();
			if (regionScans.Length == 0)
			{
				return null;
			}
			ArrayList arrayList = new ArrayList();
			for (int i = 0; i < regionScans[0].Width; i++)
			{
				arrayList.Add(new PointF(regionScans[0].Left + i, regionScans[0].Top));
			}
			for (int j = 1; j < regionScans.Length - 1; j++)
			{
				arrayList.Add(new PointF(regionScans[j].Right, regionScans[j].Top));
			}
			for (int k = Convert.ToInt32(regionScans[regionScans.Length - 1].Width); k >= 1; k--)
			{
				arrayList.Add(new PointF(regionScans[regionScans.Length - 1].Left + k, regionScans[regionScans.Length - 1].Top));
			}
			for (int l = regionScans.Length - 1; l >= 1; l--)
			{
				arrayList.Add(new PointF(regionScans[l].Left, regionScans[l].Top));
			}
			return (PointF[])arrayList.ToArray(typeof(PointF));
		}

		private void PictureBox1_MouseMove(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				Point point = new Point(e.X, e.Y);
				// Only a real move adds a segment, so repeated events at one spot add no
				// zero-length lines.
				if (!point.Equals(this.point1))
				{
					if (radioZone1.Checked)
					{
						zona1Bordi.AddLine(this.point1, point);
					}
					else if (radioZone2.Checked)
					{
						zona2Bordi.AddLine(this.point1, point);
					}
					this.point1 = point;
				}
				PictureBox1.Invalidate();
			}
		}

		private void PictureBox1_MouseDown(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				// A press starts the checked zone's outline afresh; MouseMove draws it from here.
				if (radioZone1.Checked)
				{
					zona1Bordi.Reset();
				}
				else if (radioZone2.Checked)
				{
					zona2Bordi.Reset();
				}
				this.point1 = new Point(e.X, e.Y);
			}
		}

		private void PictureBox1_MouseUp(object sender, MouseEventArgs e)
		{
			PictureBox1.Invalidate();
		}

		private void PictureBox1_Paint(object sender, PaintEventArgs e)
		{
			if (radioZone1.Checked)
			{
				e.Graphics.DrawPath(Pens.Black, zona1Bordi);
			}
			else if (radioZone2.Checked)
			{
				e.Graphics.DrawPath(Pens.Black, zona2Bordi);
			}
		}

		private void radioZone_CheckedChanged(object sender, EventArgs e)
		{
			PictureBox1.Invalidate();
			button4.Enabled = (radioZone1.Checked || radioZone2.Checked);
		}

		private void btnIndovinabordi_Click(object sender, EventArgs e)
		{
			if (radioZone1.Checked)
			{
				guessBorders(rettangoloDefZona1, zona1Bordi);
			}
			else if (radioZone2.Checked)
			{
				guessBorders(rettangoloDefZona2, zona2Bordi);
			}
			else
			{
				// With no zone checked, both are guessed and zone 1 is then checked, which
				// repaints and enables button4 through CheckedChanged.
				guessBorders(rettangoloDefZona1, zona1Bordi);
				guessBorders(rettangoloDefZona2, zona2Bordi);
				radioZone1.Checked = true;
			}
			PictureBox1.Invalidate();
		}

		private void guessBorders(Rectangle rettinuso, GraphicsPath pathinuso)
		{
			// One 1x1 rectangle joins the region for each fully transparent pixel inside the
			// rectangle; the rectangle must lie within the bitmap or GetPixel throws.
			Region region = new Region(Rectangle.Empty);
			Bitmap bitmap = new Bitmap(pathName);
			for (int i = rettinuso.X; i < rettinuso.Right; i++)
			{
				for (int j = rettinuso.Y; j < rettinuso.Bottom; j++)
				{
					if (bitmap.GetPixel(i, j).A == 0)
					{
						region.Union(new Rectangle(i, j, 1, 1));
					}
				}
			}
			bitmap.Dispose();
			// The path is cleared before the null check, so a failed guess leaves the zone empty.
			pathinuso.Reset();
			PointF[] array = GetContourPoints(region);
			region.Dispose();
			if (array == null)
			{
				MessageBox.Show(Tr.GetString("CantSimplify"), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}
			for (int k = 0; k < array.Length - 1; k++)
			{
				pathinuso.AddLine(array[k], array[k + 1]);
			}
		}

		private void fCrea3_Load(object sender, EventArgs e)
		{
			btnIndovinabordi.Select();
		}
	}
}
