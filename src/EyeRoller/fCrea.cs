/*
 * A Windows Forms dialog gathers three image paths (face, mask, pupil) and previews the face. On
 * save, it checks that all three files exist and lets fCrea3 mark two eye zones on the mask, using
 * each half of the mask as the starting zone. It then asks for a target path and writes the
 * archive through SalvaFaccia. SalvaFaccia converts each zone outline into a list of rectangles
 * inside an XML DataSet and stores it next to the three images, re-encoded as PNG. OutFile is set,
 * and the form closes with OK, only after that write returns.
 */
namespace EyeRoller
{
    using BrinoNor;
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Diagnostics;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Drawing.Imaging;
    using System.IO;
    using System.Resources;
    using System.Windows.Forms;
    using ICSharpCode.SharpZipLib.Zip;

    public partial class fCrea : Form
    {
        private Button btnBrowseFace;
        private PictureBox pictureBox1;
        private TextBoxEx.TextBoxEx txtFileFace;
        private Button btnSalva;
        private Label label1;
        private Label label4;
        private Button btnBrowseMask;
        private Label label6;
        private Button btnBrowsePupil;
        private TextBoxEx.TextBoxEx txtFileMask;
        private TextBoxEx.TextBoxEx txtFilePupil;
        private Panel panel1;
        private Label label7;
        private GroupBox groupBox1;
        private GroupBox groupBox2;
        private Label label8;
        private LinkLabel linkLabel1;
        private Label label999;
        private Button btnModAut;
        private Button btnModMan;
        private EyeRoller.LabelTip labelTip1;
        internal string strHtmlTemp;
        private Container components = null;
        /// <summary>
        /// Supplies the localized text of the missing-file warning shown by btnSalva_Click.
        /// </summary>
        private Transl tr = new Transl();
        // The path of the .jfa just saved.
        internal string OutFile;

        public fCrea()
        {
            this.InitializeComponent();
            // InitializeComponent already set Icon from the form resources, so this embedded icon
            // replaces that one.
            base.Icon = BrinoNor.Utils.RisorseEmbedded.GetIcona("EyeRoller.App.ico");
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Every property is read from the ResourceManager by key, so layout and text follow the
        /// current culture. The browse and save buttons read keys "button1" to "button4", not their
        /// field names.
        /// </summary>
        private void InitializeComponent()
        {
            ResourceManager resources = new ResourceManager(typeof(fCrea));
            this.txtFileFace = new TextBoxEx.TextBoxEx();
            this.btnBrowseFace = new Button();
            this.pictureBox1 = new PictureBox();
            this.btnSalva = new Button();
            this.label1 = new Label();
            this.label4 = new Label();
            this.btnBrowseMask = new Button();
            this.txtFileMask = new TextBoxEx.TextBoxEx();
            this.label6 = new Label();
            this.btnBrowsePupil = new Button();
            this.txtFilePupil = new TextBoxEx.TextBoxEx();
            this.panel1 = new Panel();
            this.groupBox2 = new GroupBox();
            this.label999 = new Label();
            this.groupBox1 = new GroupBox();
            this.label8 = new Label();
            this.linkLabel1 = new LinkLabel();
            this.label7 = new Label();
            this.btnModAut = new Button();
            this.btnModMan = new Button();
            this.labelTip1 = new EyeRoller.LabelTip();
            this.panel1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            base.SuspendLayout();
            // txtFileFace
            this.txtFileFace.AccessibleDescription = resources.GetString("txtFileFace.AccessibleDescription");
            this.txtFileFace.AccessibleName = resources.GetString("txtFileFace.AccessibleName");
            this.txtFileFace.Anchor = (AnchorStyles)resources.GetObject("txtFileFace.Anchor");
            this.txtFileFace.SetConsentiTrascina(true);
            this.txtFileFace.AutoSize = (bool)resources.GetObject("txtFileFace.AutoSize");
            this.txtFileFace.BackgroundImage = (Image)resources.GetObject("txtFileFace.BackgroundImage");
            this.txtFileFace.SetSoloNumeri(false);
            this.txtFileFace.Dock = (DockStyle)resources.GetObject("txtFileFace.Dock");
            this.txtFileFace.Enabled = (bool)resources.GetObject("txtFileFace.Enabled");
            this.txtFileFace.SetSelezionaAlFocus(true);
            this.txtFileFace.Font = (Font)resources.GetObject("txtFileFace.Font");
            this.labelTip1.SetHelpString(this.txtFileFace, resources.GetString("txtFileFace.HelpText"));
            this.txtFileFace.ImeMode = (ImeMode)resources.GetObject("txtFileFace.ImeMode");
            this.txtFileFace.Location = (Point)resources.GetObject("txtFileFace.Location");
            this.txtFileFace.MaxLength = (int)resources.GetObject("txtFileFace.MaxLength");
            this.txtFileFace.Multiline = (bool)resources.GetObject("txtFileFace.Multiline");
            this.txtFileFace.Name = "txtFileFace";
            this.txtFileFace.PasswordChar = (char)resources.GetObject("txtFileFace.PasswordChar");
            this.txtFileFace.RightToLeft = (RightToLeft)resources.GetObject("txtFileFace.RightToLeft");
            this.txtFileFace.ScrollBars = (ScrollBars)resources.GetObject("txtFileFace.ScrollBars");
            this.txtFileFace.Size = (Size)resources.GetObject("txtFileFace.Size");
            this.txtFileFace.TabIndex = (int)resources.GetObject("txtFileFace.TabIndex");
            this.txtFileFace.Text = resources.GetString("txtFileFace.Text");
            this.txtFileFace.TextAlign = (HorizontalAlignment)resources.GetObject("txtFileFace.TextAlign");
            this.txtFileFace.Visible = (bool)resources.GetObject("txtFileFace.Visible");
            this.txtFileFace.WordWrap = (bool)resources.GetObject("txtFileFace.WordWrap");
            this.txtFileFace.TextChanged += new EventHandler(this.txtFileFace_TextChanged);
            // btnBrowseFace
            this.btnBrowseFace.AccessibleDescription = resources.GetString("button1.AccessibleDescription");
            this.btnBrowseFace.AccessibleName = resources.GetString("button1.AccessibleName");
            this.btnBrowseFace.Anchor = (AnchorStyles)resources.GetObject("button1.Anchor");
            this.btnBrowseFace.BackgroundImage = (Image)resources.GetObject("button1.BackgroundImage");
            this.btnBrowseFace.Dock = (DockStyle)resources.GetObject("button1.Dock");
            this.btnBrowseFace.Enabled = (bool)resources.GetObject("button1.Enabled");
            this.btnBrowseFace.FlatStyle = (FlatStyle)resources.GetObject("button1.FlatStyle");
            this.btnBrowseFace.Font = (Font)resources.GetObject("button1.Font");
            this.labelTip1.SetHelpString(this.btnBrowseFace, resources.GetString("button1.HelpText"));
            this.btnBrowseFace.Image = (Image)resources.GetObject("button1.Image");
            this.btnBrowseFace.ImageAlign = (ContentAlignment)resources.GetObject("button1.ImageAlign");
            this.btnBrowseFace.ImageIndex = (int)resources.GetObject("button1.ImageIndex");
            this.btnBrowseFace.ImeMode = (ImeMode)resources.GetObject("button1.ImeMode");
            this.btnBrowseFace.Location = (Point)resources.GetObject("button1.Location");
            this.btnBrowseFace.Name = "button1";
            this.btnBrowseFace.RightToLeft = (RightToLeft)resources.GetObject("button1.RightToLeft");
            this.btnBrowseFace.Size = (Size)resources.GetObject("button1.Size");
            this.btnBrowseFace.TabIndex = (int)resources.GetObject("button1.TabIndex");
            this.btnBrowseFace.Text = resources.GetString("button1.Text");
            this.btnBrowseFace.TextAlign = (ContentAlignment)resources.GetObject("button1.TextAlign");
            this.btnBrowseFace.Visible = (bool)resources.GetObject("button1.Visible");
            this.btnBrowseFace.Click += new EventHandler(this.btnBrowseFace_Click);
            // pictureBox1
            this.pictureBox1.AccessibleDescription = resources.GetString("pictureBox1.AccessibleDescription");
            this.pictureBox1.AccessibleName = resources.GetString("pictureBox1.AccessibleName");
            this.pictureBox1.Anchor = (AnchorStyles)resources.GetObject("pictureBox1.Anchor");
            this.pictureBox1.BackgroundImage = (Image)resources.GetObject("pictureBox1.BackgroundImage");
            this.pictureBox1.BorderStyle = BorderStyle.FixedSingle;
            this.pictureBox1.Dock = (DockStyle)resources.GetObject("pictureBox1.Dock");
            this.pictureBox1.Enabled = (bool)resources.GetObject("pictureBox1.Enabled");
            this.pictureBox1.Font = (Font)resources.GetObject("pictureBox1.Font");
            this.labelTip1.SetHelpString(this.pictureBox1, resources.GetString("pictureBox1.HelpText"));
            this.pictureBox1.Image = (Image)resources.GetObject("pictureBox1.Image");
            this.pictureBox1.ImeMode = (ImeMode)resources.GetObject("pictureBox1.ImeMode");
            this.pictureBox1.Location = (Point)resources.GetObject("pictureBox1.Location");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.RightToLeft = (RightToLeft)resources.GetObject("pictureBox1.RightToLeft");
            this.pictureBox1.Size = (Size)resources.GetObject("pictureBox1.Size");
            this.pictureBox1.SizeMode = (PictureBoxSizeMode)resources.GetObject("pictureBox1.SizeMode");
            this.pictureBox1.TabIndex = (int)resources.GetObject("pictureBox1.TabIndex");
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Text = resources.GetString("pictureBox1.Text");
            this.pictureBox1.Visible = (bool)resources.GetObject("pictureBox1.Visible");
            this.pictureBox1.Resize += new EventHandler(this.pictureBox1_Resize);
            // btnSalva
            this.btnSalva.AccessibleDescription = resources.GetString("button4.AccessibleDescription");
            this.btnSalva.AccessibleName = resources.GetString("button4.AccessibleName");
            this.btnSalva.Anchor = (AnchorStyles)resources.GetObject("button4.Anchor");
            this.btnSalva.BackgroundImage = (Image)resources.GetObject("button4.BackgroundImage");
            this.btnSalva.Dock = (DockStyle)resources.GetObject("button4.Dock");
            this.btnSalva.Enabled = (bool)resources.GetObject("button4.Enabled");
            this.btnSalva.FlatStyle = (FlatStyle)resources.GetObject("button4.FlatStyle");
            this.btnSalva.Font = (Font)resources.GetObject("button4.Font");
            this.labelTip1.SetHelpString(this.btnSalva, resources.GetString("button4.HelpText"));
            this.btnSalva.Image = (Image)resources.GetObject("button4.Image");
            this.btnSalva.ImageAlign = (ContentAlignment)resources.GetObject("button4.ImageAlign");
            this.btnSalva.ImageIndex = (int)resources.GetObject("button4.ImageIndex");
            this.btnSalva.ImeMode = (ImeMode)resources.GetObject("button4.ImeMode");
            this.btnSalva.Location = (Point)resources.GetObject("button4.Location");
            this.btnSalva.Name = "button4";
            this.btnSalva.RightToLeft = (RightToLeft)resources.GetObject("button4.RightToLeft");
            this.btnSalva.Size = (Size)resources.GetObject("button4.Size");
            this.btnSalva.TabIndex = (int)resources.GetObject("button4.TabIndex");
            this.btnSalva.Text = resources.GetString("button4.Text");
            this.btnSalva.TextAlign = (ContentAlignment)resources.GetObject("button4.TextAlign");
            this.btnSalva.Visible = (bool)resources.GetObject("button4.Visible");
            this.btnSalva.Click += new EventHandler(this.btnSalva_Click);
            // label1
            this.label1.AccessibleDescription = resources.GetString("label1.AccessibleDescription");
            this.label1.AccessibleName = resources.GetString("label1.AccessibleName");
            this.label1.Anchor = (AnchorStyles)resources.GetObject("label1.Anchor");
            this.label1.AutoSize = (bool)resources.GetObject("label1.AutoSize");
            this.label1.Dock = (DockStyle)resources.GetObject("label1.Dock");
            this.label1.Enabled = (bool)resources.GetObject("label1.Enabled");
            this.label1.Font = (Font)resources.GetObject("label1.Font");
            this.labelTip1.SetHelpString(this.label1, resources.GetString("label1.HelpText"));
            this.label1.Image = (Image)resources.GetObject("label1.Image");
            this.label1.ImageAlign = (ContentAlignment)resources.GetObject("label1.ImageAlign");
            this.label1.ImageIndex = (int)resources.GetObject("label1.ImageIndex");
            this.label1.ImeMode = (ImeMode)resources.GetObject("label1.ImeMode");
            this.label1.Location = (Point)resources.GetObject("label1.Location");
            this.label1.Name = "label1";
            this.label1.RightToLeft = (RightToLeft)resources.GetObject("label1.RightToLeft");
            this.label1.Size = (Size)resources.GetObject("label1.Size");
            this.label1.TabIndex = (int)resources.GetObject("label1.TabIndex");
            this.label1.Text = resources.GetString("label1.Text");
            this.label1.TextAlign = (ContentAlignment)resources.GetObject("label1.TextAlign");
            this.label1.Visible = (bool)resources.GetObject("label1.Visible");
            // label4
            this.label4.AccessibleDescription = resources.GetString("label4.AccessibleDescription");
            this.label4.AccessibleName = resources.GetString("label4.AccessibleName");
            this.label4.Anchor = (AnchorStyles)resources.GetObject("label4.Anchor");
            this.label4.AutoSize = (bool)resources.GetObject("label4.AutoSize");
            this.label4.Dock = (DockStyle)resources.GetObject("label4.Dock");
            this.label4.Enabled = (bool)resources.GetObject("label4.Enabled");
            this.label4.Font = (Font)resources.GetObject("label4.Font");
            this.labelTip1.SetHelpString(this.label4, resources.GetString("label4.HelpText"));
            this.label4.Image = (Image)resources.GetObject("label4.Image");
            this.label4.ImageAlign = (ContentAlignment)resources.GetObject("label4.ImageAlign");
            this.label4.ImageIndex = (int)resources.GetObject("label4.ImageIndex");
            this.label4.ImeMode = (ImeMode)resources.GetObject("label4.ImeMode");
            this.label4.Location = (Point)resources.GetObject("label4.Location");
            this.label4.Name = "label4";
            this.label4.RightToLeft = (RightToLeft)resources.GetObject("label4.RightToLeft");
            this.label4.Size = (Size)resources.GetObject("label4.Size");
            this.label4.TabIndex = (int)resources.GetObject("label4.TabIndex");
            this.label4.Text = resources.GetString("label4.Text");
            this.label4.TextAlign = (ContentAlignment)resources.GetObject("label4.TextAlign");
            this.label4.Visible = (bool)resources.GetObject("label4.Visible");
            // btnBrowseMask
            this.btnBrowseMask.AccessibleDescription = resources.GetString("button2.AccessibleDescription");
            this.btnBrowseMask.AccessibleName = resources.GetString("button2.AccessibleName");
            this.btnBrowseMask.Anchor = (AnchorStyles)resources.GetObject("button2.Anchor");
            this.btnBrowseMask.BackgroundImage = (Image)resources.GetObject("button2.BackgroundImage");
            this.btnBrowseMask.Dock = (DockStyle)resources.GetObject("button2.Dock");
            this.btnBrowseMask.Enabled = (bool)resources.GetObject("button2.Enabled");
            this.btnBrowseMask.FlatStyle = (FlatStyle)resources.GetObject("button2.FlatStyle");
            this.btnBrowseMask.Font = (Font)resources.GetObject("button2.Font");
            this.labelTip1.SetHelpString(this.btnBrowseMask, resources.GetString("button2.HelpText"));
            this.btnBrowseMask.Image = (Image)resources.GetObject("button2.Image");
            this.btnBrowseMask.ImageAlign = (ContentAlignment)resources.GetObject("button2.ImageAlign");
            this.btnBrowseMask.ImageIndex = (int)resources.GetObject("button2.ImageIndex");
            this.btnBrowseMask.ImeMode = (ImeMode)resources.GetObject("button2.ImeMode");
            this.btnBrowseMask.Location = (Point)resources.GetObject("button2.Location");
            this.btnBrowseMask.Name = "button2";
            this.btnBrowseMask.RightToLeft = (RightToLeft)resources.GetObject("button2.RightToLeft");
            this.btnBrowseMask.Size = (Size)resources.GetObject("button2.Size");
            this.btnBrowseMask.TabIndex = (int)resources.GetObject("button2.TabIndex");
            this.btnBrowseMask.Text = resources.GetString("button2.Text");
            this.btnBrowseMask.TextAlign = (ContentAlignment)resources.GetObject("button2.TextAlign");
            this.btnBrowseMask.Visible = (bool)resources.GetObject("button2.Visible");
            this.btnBrowseMask.Click += new EventHandler(this.btnBrowseMask_Click);
            // txtFileMask
            this.txtFileMask.AccessibleDescription = resources.GetString("txtFileMask.AccessibleDescription");
            this.txtFileMask.AccessibleName = resources.GetString("txtFileMask.AccessibleName");
            this.txtFileMask.Anchor = (AnchorStyles)resources.GetObject("txtFileMask.Anchor");
            this.txtFileMask.SetConsentiTrascina(true);
            this.txtFileMask.AutoSize = (bool)resources.GetObject("txtFileMask.AutoSize");
            this.txtFileMask.BackgroundImage = (Image)resources.GetObject("txtFileMask.BackgroundImage");
            this.txtFileMask.SetSoloNumeri(false);
            this.txtFileMask.Dock = (DockStyle)resources.GetObject("txtFileMask.Dock");
            this.txtFileMask.Enabled = (bool)resources.GetObject("txtFileMask.Enabled");
            this.txtFileMask.SetSelezionaAlFocus(true);
            this.txtFileMask.Font = (Font)resources.GetObject("txtFileMask.Font");
            this.labelTip1.SetHelpString(this.txtFileMask, resources.GetString("txtFileMask.HelpText"));
            this.txtFileMask.ImeMode = (ImeMode)resources.GetObject("txtFileMask.ImeMode");
            this.txtFileMask.Location = (Point)resources.GetObject("txtFileMask.Location");
            this.txtFileMask.MaxLength = (int)resources.GetObject("txtFileMask.MaxLength");
            this.txtFileMask.Multiline = (bool)resources.GetObject("txtFileMask.Multiline");
            this.txtFileMask.Name = "txtFileMask";
            this.txtFileMask.PasswordChar = (char)resources.GetObject("txtFileMask.PasswordChar");
            this.txtFileMask.RightToLeft = (RightToLeft)resources.GetObject("txtFileMask.RightToLeft");
            this.txtFileMask.ScrollBars = (ScrollBars)resources.GetObject("txtFileMask.ScrollBars");
            this.txtFileMask.Size = (Size)resources.GetObject("txtFileMask.Size");
            this.txtFileMask.TabIndex = (int)resources.GetObject("txtFileMask.TabIndex");
            this.txtFileMask.Text = resources.GetString("txtFileMask.Text");
            this.txtFileMask.TextAlign = (HorizontalAlignment)resources.GetObject("txtFileMask.TextAlign");
            this.txtFileMask.Visible = (bool)resources.GetObject("txtFileMask.Visible");
            this.txtFileMask.WordWrap = (bool)resources.GetObject("txtFileMask.WordWrap");
            // label6
            this.label6.AccessibleDescription = resources.GetString("label6.AccessibleDescription");
            this.label6.AccessibleName = resources.GetString("label6.AccessibleName");
            this.label6.Anchor = (AnchorStyles)resources.GetObject("label6.Anchor");
            this.label6.AutoSize = (bool)resources.GetObject("label6.AutoSize");
            this.label6.Dock = (DockStyle)resources.GetObject("label6.Dock");
            this.label6.Enabled = (bool)resources.GetObject("label6.Enabled");
            this.label6.Font = (Font)resources.GetObject("label6.Font");
            this.labelTip1.SetHelpString(this.label6, resources.GetString("label6.HelpText"));
            this.label6.Image = (Image)resources.GetObject("label6.Image");
            this.label6.ImageAlign = (ContentAlignment)resources.GetObject("label6.ImageAlign");
            this.label6.ImageIndex = (int)resources.GetObject("label6.ImageIndex");
            this.label6.ImeMode = (ImeMode)resources.GetObject("label6.ImeMode");
            this.label6.Location = (Point)resources.GetObject("label6.Location");
            this.label6.Name = "label6";
            this.label6.RightToLeft = (RightToLeft)resources.GetObject("label6.RightToLeft");
            this.label6.Size = (Size)resources.GetObject("label6.Size");
            this.label6.TabIndex = (int)resources.GetObject("label6.TabIndex");
            this.label6.Text = resources.GetString("label6.Text");
            this.label6.TextAlign = (ContentAlignment)resources.GetObject("label6.TextAlign");
            this.label6.Visible = (bool)resources.GetObject("label6.Visible");
            // btnBrowsePupil
            this.btnBrowsePupil.AccessibleDescription = resources.GetString("button3.AccessibleDescription");
            this.btnBrowsePupil.AccessibleName = resources.GetString("button3.AccessibleName");
            this.btnBrowsePupil.Anchor = (AnchorStyles)resources.GetObject("button3.Anchor");
            this.btnBrowsePupil.BackgroundImage = (Image)resources.GetObject("button3.BackgroundImage");
            this.btnBrowsePupil.Dock = (DockStyle)resources.GetObject("button3.Dock");
            this.btnBrowsePupil.Enabled = (bool)resources.GetObject("button3.Enabled");
            this.btnBrowsePupil.FlatStyle = (FlatStyle)resources.GetObject("button3.FlatStyle");
            this.btnBrowsePupil.Font = (Font)resources.GetObject("button3.Font");
            this.labelTip1.SetHelpString(this.btnBrowsePupil, resources.GetString("button3.HelpText"));
            this.btnBrowsePupil.Image = (Image)resources.GetObject("button3.Image");
            this.btnBrowsePupil.ImageAlign = (ContentAlignment)resources.GetObject("button3.ImageAlign");
            this.btnBrowsePupil.ImageIndex = (int)resources.GetObject("button3.ImageIndex");
            this.btnBrowsePupil.ImeMode = (ImeMode)resources.GetObject("button3.ImeMode");
            this.btnBrowsePupil.Location = (Point)resources.GetObject("button3.Location");
            this.btnBrowsePupil.Name = "button3";
            this.btnBrowsePupil.RightToLeft = (RightToLeft)resources.GetObject("button3.RightToLeft");
            this.btnBrowsePupil.Size = (Size)resources.GetObject("button3.Size");
            this.btnBrowsePupil.TabIndex = (int)resources.GetObject("button3.TabIndex");
            this.btnBrowsePupil.Text = resources.GetString("button3.Text");
            this.btnBrowsePupil.TextAlign = (ContentAlignment)resources.GetObject("button3.TextAlign");
            this.btnBrowsePupil.Visible = (bool)resources.GetObject("button3.Visible");
            this.btnBrowsePupil.Click += new EventHandler(this.btnBrowsePupil_Click);
            // txtFilePupil
            this.txtFilePupil.AccessibleDescription = resources.GetString("txtFilePupil.AccessibleDescription");
            this.txtFilePupil.AccessibleName = resources.GetString("txtFilePupil.AccessibleName");
            this.txtFilePupil.Anchor = (AnchorStyles)resources.GetObject("txtFilePupil.Anchor");
            this.txtFilePupil.SetConsentiTrascina(true);
            this.txtFilePupil.AutoSize = (bool)resources.GetObject("txtFilePupil.AutoSize");
            this.txtFilePupil.BackgroundImage = (Image)resources.GetObject("txtFilePupil.BackgroundImage");
            this.txtFilePupil.SetSoloNumeri(false);
            this.txtFilePupil.Dock = (DockStyle)resources.GetObject("txtFilePupil.Dock");
            this.txtFilePupil.Enabled = (bool)resources.GetObject("txtFilePupil.Enabled");
            this.txtFilePupil.SetSelezionaAlFocus(true);
            this.txtFilePupil.Font = (Font)resources.GetObject("txtFilePupil.Font");
            this.labelTip1.SetHelpString(this.txtFilePupil, resources.GetString("txtFilePupil.HelpText"));
            this.txtFilePupil.ImeMode = (ImeMode)resources.GetObject("txtFilePupil.ImeMode");
            this.txtFilePupil.Location = (Point)resources.GetObject("txtFilePupil.Location");
            this.txtFilePupil.MaxLength = (int)resources.GetObject("txtFilePupil.MaxLength");
            this.txtFilePupil.Multiline = (bool)resources.GetObject("txtFilePupil.Multiline");
            this.txtFilePupil.Name = "txtFilePupil";
            this.txtFilePupil.PasswordChar = (char)resources.GetObject("txtFilePupil.PasswordChar");
            this.txtFilePupil.RightToLeft = (RightToLeft)resources.GetObject("txtFilePupil.RightToLeft");
            this.txtFilePupil.ScrollBars = (ScrollBars)resources.GetObject("txtFilePupil.ScrollBars");
            this.txtFilePupil.Size = (Size)resources.GetObject("txtFilePupil.Size");
            this.txtFilePupil.TabIndex = (int)resources.GetObject("txtFilePupil.TabIndex");
            this.txtFilePupil.Text = resources.GetString("txtFilePupil.Text");
            this.txtFilePupil.TextAlign = (HorizontalAlignment)resources.GetObject("txtFilePupil.TextAlign");
            this.txtFilePupil.Visible = (bool)resources.GetObject("txtFilePupil.Visible");
            this.txtFilePupil.WordWrap = (bool)resources.GetObject("txtFilePupil.WordWrap");
            // panel1
            this.panel1.AccessibleDescription = resources.GetString("panel1.AccessibleDescription");
            this.panel1.AccessibleName = resources.GetString("panel1.AccessibleName");
            this.panel1.Anchor = (AnchorStyles)resources.GetObject("panel1.Anchor");
            this.panel1.AutoScroll = (bool)resources.GetObject("panel1.AutoScroll");
            this.panel1.AutoScrollMargin = (Size)resources.GetObject("panel1.AutoScrollMargin");
            this.panel1.AutoScrollMinSize = (Size)resources.GetObject("panel1.AutoScrollMinSize");
            this.panel1.BackgroundImage = (Image)resources.GetObject("panel1.BackgroundImage");
            this.panel1.Controls.Add(this.groupBox2);
            this.panel1.Controls.Add(this.groupBox1);
            this.panel1.Controls.Add(this.label7);
            this.panel1.Controls.Add(this.btnModAut);
            this.panel1.Controls.Add(this.btnModMan);
            this.panel1.Dock = (DockStyle)resources.GetObject("panel1.Dock");
            this.panel1.Enabled = (bool)resources.GetObject("panel1.Enabled");
            this.panel1.Font = (Font)resources.GetObject("panel1.Font");
            this.labelTip1.SetHelpString(this.panel1, resources.GetString("panel1.HelpText"));
            this.panel1.ImeMode = (ImeMode)resources.GetObject("panel1.ImeMode");
            this.panel1.Location = (Point)resources.GetObject("panel1.Location");
            this.panel1.Name = "panel1";
            this.panel1.RightToLeft = (RightToLeft)resources.GetObject("panel1.RightToLeft");
            this.panel1.Size = (Size)resources.GetObject("panel1.Size");
            this.panel1.TabIndex = (int)resources.GetObject("panel1.TabIndex");
            this.panel1.Text = resources.GetString("panel1.Text");
            this.panel1.Visible = (bool)resources.GetObject("panel1.Visible");
            // groupBox2
            this.groupBox2.AccessibleDescription = resources.GetString("groupBox2.AccessibleDescription");
            this.groupBox2.AccessibleName = resources.GetString("groupBox2.AccessibleName");
            this.groupBox2.Anchor = (AnchorStyles)resources.GetObject("groupBox2.Anchor");
            this.groupBox2.BackgroundImage = (Image)resources.GetObject("groupBox2.BackgroundImage");
            this.groupBox2.Controls.Add(this.label999);
            this.groupBox2.Dock = (DockStyle)resources.GetObject("groupBox2.Dock");
            this.groupBox2.Enabled = (bool)resources.GetObject("groupBox2.Enabled");
            this.groupBox2.FlatStyle = FlatStyle.System;
            this.groupBox2.Font = (Font)resources.GetObject("groupBox2.Font");
            this.labelTip1.SetHelpString(this.groupBox2, resources.GetString("groupBox2.HelpText"));
            this.groupBox2.ImeMode = (ImeMode)resources.GetObject("groupBox2.ImeMode");
            this.groupBox2.Location = (Point)resources.GetObject("groupBox2.Location");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.RightToLeft = (RightToLeft)resources.GetObject("groupBox2.RightToLeft");
            this.groupBox2.Size = (Size)resources.GetObject("groupBox2.Size");
            this.groupBox2.TabIndex = (int)resources.GetObject("groupBox2.TabIndex");
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = resources.GetString("groupBox2.Text");
            this.groupBox2.Visible = (bool)resources.GetObject("groupBox2.Visible");
            // label999
            this.label999.AccessibleDescription = resources.GetString("label999.AccessibleDescription");
            this.label999.AccessibleName = resources.GetString("label999.AccessibleName");
            this.label999.Anchor = (AnchorStyles)resources.GetObject("label999.Anchor");
            this.label999.AutoSize = (bool)resources.GetObject("label999.AutoSize");
            this.label999.Dock = (DockStyle)resources.GetObject("label999.Dock");
            this.label999.Enabled = (bool)resources.GetObject("label999.Enabled");
            this.label999.Font = (Font)resources.GetObject("label999.Font");
            this.labelTip1.SetHelpString(this.label999, resources.GetString("label999.HelpText"));
            this.label999.Image = (Image)resources.GetObject("label999.Image");
            this.label999.ImageAlign = (ContentAlignment)resources.GetObject("label999.ImageAlign");
            this.label999.ImageIndex = (int)resources.GetObject("label999.ImageIndex");
            this.label999.ImeMode = (ImeMode)resources.GetObject("label999.ImeMode");
            this.label999.Location = (Point)resources.GetObject("label999.Location");
            this.label999.Name = "label999";
            this.label999.RightToLeft = (RightToLeft)resources.GetObject("label999.RightToLeft");
            this.label999.Size = (Size)resources.GetObject("label999.Size");
            this.label999.TabIndex = (int)resources.GetObject("label999.TabIndex");
            this.label999.Text = resources.GetString("label999.Text");
            this.label999.TextAlign = (ContentAlignment)resources.GetObject("label999.TextAlign");
            this.label999.Visible = (bool)resources.GetObject("label999.Visible");
            // groupBox1
            this.groupBox1.AccessibleDescription = resources.GetString("groupBox1.AccessibleDescription");
            this.groupBox1.AccessibleName = resources.GetString("groupBox1.AccessibleName");
            this.groupBox1.Anchor = (AnchorStyles)resources.GetObject("groupBox1.Anchor");
            this.groupBox1.BackgroundImage = (Image)resources.GetObject("groupBox1.BackgroundImage");
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.linkLabel1);
            this.groupBox1.Dock = (DockStyle)resources.GetObject("groupBox1.Dock");
            this.groupBox1.Enabled = (bool)resources.GetObject("groupBox1.Enabled");
            this.groupBox1.FlatStyle = FlatStyle.System;
            this.groupBox1.Font = (Font)resources.GetObject("groupBox1.Font");
            this.labelTip1.SetHelpString(this.groupBox1, resources.GetString("groupBox1.HelpText"));
            this.groupBox1.ImeMode = (ImeMode)resources.GetObject("groupBox1.ImeMode");
            this.groupBox1.Location = (Point)resources.GetObject("groupBox1.Location");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.RightToLeft = (RightToLeft)resources.GetObject("groupBox1.RightToLeft");
            this.groupBox1.Size = (Size)resources.GetObject("groupBox1.Size");
            this.groupBox1.TabIndex = (int)resources.GetObject("groupBox1.TabIndex");
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = resources.GetString("groupBox1.Text");
            this.groupBox1.Visible = (bool)resources.GetObject("groupBox1.Visible");
            // label8
            this.label8.AccessibleDescription = resources.GetString("label8.AccessibleDescription");
            this.label8.AccessibleName = resources.GetString("label8.AccessibleName");
            this.label8.Anchor = (AnchorStyles)resources.GetObject("label8.Anchor");
            this.label8.AutoSize = (bool)resources.GetObject("label8.AutoSize");
            this.label8.Dock = (DockStyle)resources.GetObject("label8.Dock");
            this.label8.Enabled = (bool)resources.GetObject("label8.Enabled");
            this.label8.Font = (Font)resources.GetObject("label8.Font");
            this.labelTip1.SetHelpString(this.label8, resources.GetString("label8.HelpText"));
            this.label8.Image = (Image)resources.GetObject("label8.Image");
            this.label8.ImageAlign = (ContentAlignment)resources.GetObject("label8.ImageAlign");
            this.label8.ImageIndex = (int)resources.GetObject("label8.ImageIndex");
            this.label8.ImeMode = (ImeMode)resources.GetObject("label8.ImeMode");
            this.label8.Location = (Point)resources.GetObject("label8.Location");
            this.label8.Name = "label8";
            this.label8.RightToLeft = (RightToLeft)resources.GetObject("label8.RightToLeft");
            this.label8.Size = (Size)resources.GetObject("label8.Size");
            this.label8.TabIndex = (int)resources.GetObject("label8.TabIndex");
            this.label8.Text = resources.GetString("label8.Text");
            this.label8.TextAlign = (ContentAlignment)resources.GetObject("label8.TextAlign");
            this.label8.Visible = (bool)resources.GetObject("label8.Visible");
            // linkLabel1
            this.linkLabel1.AccessibleDescription = resources.GetString("linkLabel1.AccessibleDescription");
            this.linkLabel1.AccessibleName = resources.GetString("linkLabel1.AccessibleName");
            this.linkLabel1.Anchor = (AnchorStyles)resources.GetObject("linkLabel1.Anchor");
            this.linkLabel1.AutoSize = (bool)resources.GetObject("linkLabel1.AutoSize");
            this.linkLabel1.Dock = (DockStyle)resources.GetObject("linkLabel1.Dock");
            this.linkLabel1.Enabled = (bool)resources.GetObject("linkLabel1.Enabled");
            this.linkLabel1.Font = (Font)resources.GetObject("linkLabel1.Font");
            this.labelTip1.SetHelpString(this.linkLabel1, resources.GetString("linkLabel1.HelpText"));
            this.linkLabel1.Image = (Image)resources.GetObject("linkLabel1.Image");
            this.linkLabel1.ImageAlign = (ContentAlignment)resources.GetObject("linkLabel1.ImageAlign");
            this.linkLabel1.ImageIndex = (int)resources.GetObject("linkLabel1.ImageIndex");
            this.linkLabel1.ImeMode = (ImeMode)resources.GetObject("linkLabel1.ImeMode");
            this.linkLabel1.LinkArea = (LinkArea)resources.GetObject("linkLabel1.LinkArea");
            this.linkLabel1.Location = (Point)resources.GetObject("linkLabel1.Location");
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.RightToLeft = (RightToLeft)resources.GetObject("linkLabel1.RightToLeft");
            this.linkLabel1.Size = (Size)resources.GetObject("linkLabel1.Size");
            this.linkLabel1.TabIndex = (int)resources.GetObject("linkLabel1.TabIndex");
            this.linkLabel1.TabStop = true;
            this.linkLabel1.Text = resources.GetString("linkLabel1.Text");
            this.linkLabel1.TextAlign = (ContentAlignment)resources.GetObject("linkLabel1.TextAlign");
            this.linkLabel1.Visible = (bool)resources.GetObject("linkLabel1.Visible");
            this.linkLabel1.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            // label7
            this.label7.AccessibleDescription = resources.GetString("label7.AccessibleDescription");
            this.label7.AccessibleName = resources.GetString("label7.AccessibleName");
            this.label7.Anchor = (AnchorStyles)resources.GetObject("label7.Anchor");
            this.label7.AutoSize = (bool)resources.GetObject("label7.AutoSize");
            this.label7.Dock = (DockStyle)resources.GetObject("label7.Dock");
            this.label7.Enabled = (bool)resources.GetObject("label7.Enabled");
            this.label7.Font = (Font)resources.GetObject("label7.Font");
            this.labelTip1.SetHelpString(this.label7, resources.GetString("label7.HelpText"));
            this.label7.Image = (Image)resources.GetObject("label7.Image");
            this.label7.ImageAlign = (ContentAlignment)resources.GetObject("label7.ImageAlign");
            this.label7.ImageIndex = (int)resources.GetObject("label7.ImageIndex");
            this.label7.ImeMode = (ImeMode)resources.GetObject("label7.ImeMode");
            this.label7.Location = (Point)resources.GetObject("label7.Location");
            this.label7.Name = "label7";
            this.label7.RightToLeft = (RightToLeft)resources.GetObject("label7.RightToLeft");
            this.label7.Size = (Size)resources.GetObject("label7.Size");
            this.label7.TabIndex = (int)resources.GetObject("label7.TabIndex");
            this.label7.Text = resources.GetString("label7.Text");
            this.label7.TextAlign = (ContentAlignment)resources.GetObject("label7.TextAlign");
            this.label7.Visible = (bool)resources.GetObject("label7.Visible");
            // btnModAut
            this.btnModAut.AccessibleDescription = resources.GetString("btnModAut.AccessibleDescription");
            this.btnModAut.AccessibleName = resources.GetString("btnModAut.AccessibleName");
            this.btnModAut.Anchor = (AnchorStyles)resources.GetObject("btnModAut.Anchor");
            this.btnModAut.BackgroundImage = (Image)resources.GetObject("btnModAut.BackgroundImage");
            this.btnModAut.Dock = (DockStyle)resources.GetObject("btnModAut.Dock");
            this.btnModAut.Enabled = (bool)resources.GetObject("btnModAut.Enabled");
            this.btnModAut.FlatStyle = (FlatStyle)resources.GetObject("btnModAut.FlatStyle");
            this.btnModAut.Font = (Font)resources.GetObject("btnModAut.Font");
            this.labelTip1.SetHelpString(this.btnModAut, resources.GetString("btnModAut.HelpText"));
            this.btnModAut.Image = (Image)resources.GetObject("btnModAut.Image");
            this.btnModAut.ImageAlign = (ContentAlignment)resources.GetObject("btnModAut.ImageAlign");
            this.btnModAut.ImageIndex = (int)resources.GetObject("btnModAut.ImageIndex");
            this.btnModAut.ImeMode = (ImeMode)resources.GetObject("btnModAut.ImeMode");
            this.btnModAut.Location = (Point)resources.GetObject("btnModAut.Location");
            this.btnModAut.Name = "btnModAut";
            this.btnModAut.RightToLeft = (RightToLeft)resources.GetObject("btnModAut.RightToLeft");
            this.btnModAut.Size = (Size)resources.GetObject("btnModAut.Size");
            this.btnModAut.TabIndex = (int)resources.GetObject("btnModAut.TabIndex");
            this.btnModAut.Text = resources.GetString("btnModAut.Text");
            this.btnModAut.TextAlign = (ContentAlignment)resources.GetObject("btnModAut.TextAlign");
            this.btnModAut.Visible = (bool)resources.GetObject("btnModAut.Visible");
            this.btnModAut.Click += new EventHandler(this.btnModAut_Click);
            // btnModMan
            this.btnModMan.AccessibleDescription = resources.GetString("btnModMan.AccessibleDescription");
            this.btnModMan.AccessibleName = resources.GetString("btnModMan.AccessibleName");
            this.btnModMan.Anchor = (AnchorStyles)resources.GetObject("btnModMan.Anchor");
            this.btnModMan.BackgroundImage = (Image)resources.GetObject("btnModMan.BackgroundImage");
            this.btnModMan.Dock = (DockStyle)resources.GetObject("btnModMan.Dock");
            this.btnModMan.Enabled = (bool)resources.GetObject("btnModMan.Enabled");
            this.btnModMan.FlatStyle = (FlatStyle)resources.GetObject("btnModMan.FlatStyle");
            this.btnModMan.Font = (Font)resources.GetObject("btnModMan.Font");
            this.labelTip1.SetHelpString(this.btnModMan, resources.GetString("btnModMan.HelpText"));
            this.btnModMan.Image = (Image)resources.GetObject("btnModMan.Image");
            this.btnModMan.ImageAlign = (ContentAlignment)resources.GetObject("btnModMan.ImageAlign");
            this.btnModMan.ImageIndex = (int)resources.GetObject("btnModMan.ImageIndex");
            this.btnModMan.ImeMode = (ImeMode)resources.GetObject("btnModMan.ImeMode");
            this.btnModMan.Location = (Point)resources.GetObject("btnModMan.Location");
            this.btnModMan.Name = "btnModMan";
            this.btnModMan.RightToLeft = (RightToLeft)resources.GetObject("btnModMan.RightToLeft");
            this.btnModMan.Size = (Size)resources.GetObject("btnModMan.Size");
            this.btnModMan.TabIndex = (int)resources.GetObject("btnModMan.TabIndex");
            this.btnModMan.Text = resources.GetString("btnModMan.Text");
            this.btnModMan.TextAlign = (ContentAlignment)resources.GetObject("btnModMan.TextAlign");
            this.btnModMan.Visible = (bool)resources.GetObject("btnModMan.Visible");
            this.btnModMan.Click += new EventHandler(this.btnModMan_Click);
            // labelTip1
            this.labelTip1.AccessibleDescription = resources.GetString("labelTip1.AccessibleDescription");
            this.labelTip1.AccessibleName = resources.GetString("labelTip1.AccessibleName");
            this.labelTip1.Anchor = (AnchorStyles)resources.GetObject("labelTip1.Anchor");
            this.labelTip1.AutoSize = (bool)resources.GetObject("labelTip1.AutoSize");
            this.labelTip1.Dock = (DockStyle)resources.GetObject("labelTip1.Dock");
            this.labelTip1.Enabled = (bool)resources.GetObject("labelTip1.Enabled");
            this.labelTip1.Font = (Font)resources.GetObject("labelTip1.Font");
            this.labelTip1.ForeColor = SystemColors.ControlDarkDark;
            this.labelTip1.Image = (Image)resources.GetObject("labelTip1.Image");
            this.labelTip1.ImageAlign = (ContentAlignment)resources.GetObject("labelTip1.ImageAlign");
            this.labelTip1.ImageIndex = (int)resources.GetObject("labelTip1.ImageIndex");
            this.labelTip1.ImeMode = (ImeMode)resources.GetObject("labelTip1.ImeMode");
            this.labelTip1.Location = (Point)resources.GetObject("labelTip1.Location");
            this.labelTip1.Name = "labelTip1";
            this.labelTip1.RightToLeft = (RightToLeft)resources.GetObject("labelTip1.RightToLeft");
            this.labelTip1.Size = (Size)resources.GetObject("labelTip1.Size");
            this.labelTip1.TabIndex = (int)resources.GetObject("labelTip1.TabIndex");
            this.labelTip1.TextAlign = (ContentAlignment)resources.GetObject("labelTip1.TextAlign");
            this.labelTip1.Visible = (bool)resources.GetObject("labelTip1.Visible");
            // fCrea
            base.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
            base.AccessibleName = resources.GetString("$this.AccessibleName");
            this.AutoScaleBaseSize = (Size)resources.GetObject("$this.AutoScaleBaseSize");
            this.AutoScroll = (bool)resources.GetObject("$this.AutoScroll");
            base.AutoScrollMargin = (Size)resources.GetObject("$this.AutoScrollMargin");
            base.AutoScrollMinSize = (Size)resources.GetObject("$this.AutoScrollMinSize");
            this.BackgroundImage = (Image)resources.GetObject("$this.BackgroundImage");
            base.ClientSize = (Size)resources.GetObject("$this.ClientSize");
            base.Controls.Add(this.panel1);
            base.Controls.Add(this.label6);
            base.Controls.Add(this.btnBrowsePupil);
            base.Controls.Add(this.txtFilePupil);
            base.Controls.Add(this.txtFileMask);
            base.Controls.Add(this.txtFileFace);
            base.Controls.Add(this.label4);
            base.Controls.Add(this.btnBrowseMask);
            base.Controls.Add(this.label1);
            base.Controls.Add(this.btnSalva);
            base.Controls.Add(this.pictureBox1);
            base.Controls.Add(this.btnBrowseFace);
            base.Controls.Add(this.labelTip1);
            base.Enabled = (bool)resources.GetObject("$this.Enabled");
            this.Font = (Font)resources.GetObject("$this.Font");
            base.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.labelTip1.SetHelpString(this, resources.GetString("$this.HelpText"));
            base.Icon = (Icon)resources.GetObject("$this.Icon");
            base.ImeMode = (ImeMode)resources.GetObject("$this.ImeMode");
            base.Location = (Point)resources.GetObject("$this.Location");
            base.MaximizeBox = false;
            base.MaximumSize = (Size)resources.GetObject("$this.MaximumSize");
            base.MinimizeBox = false;
            base.MinimumSize = (Size)resources.GetObject("$this.MinimumSize");
            base.Name = "fCrea";
            this.RightToLeft = (RightToLeft)resources.GetObject("$this.RightToLeft");
            base.StartPosition = (FormStartPosition)resources.GetObject("$this.StartPosition");
            this.Text = resources.GetString("$this.Text");
            base.Load += new EventHandler(this.fCrea_Load);
            this.panel1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            base.ResumeLayout(false);
        }

        /// <summary>
        /// Only copies the chosen path into the text box; Cancel leaves it unchanged. Setting the
        /// face text fires txtFileFace_TextChanged, which reloads the preview.
        /// </summary>
        private void btnBrowseFace_Click(object sender, EventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Filter = "Image files|*.jpg;*.jpeg;*.gif;*.png;*.bmp;*.tga";
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                this.txtFileFace.Text = dialog.FileName;
            }
        }

        private void btnBrowseMask_Click(object sender, EventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Filter = "Image files|*.jpg;*.jpeg;*.gif;*.png;*.bmp;*.tga";
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                this.txtFileMask.Text = dialog.FileName;
            }
        }

        private void btnBrowsePupil_Click(object sender, EventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Filter = "Image files|*.jpg;*.jpeg;*.gif;*.png;*.bmp;*.tga";
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                this.txtFilePupil.Text = dialog.FileName;
            }
        }

        private void btnSalva_Click(object sender, EventArgs e)
        {
            // An empty or mistyped box fails File.Exists, so the warning is shown before any image
            // is loaded.
            if (!File.Exists(this.txtFileFace.Text) || !File.Exists(this.txtFileMask.Text) || !File.Exists(this.txtFilePupil.Text))
            {
                MessageBox.Show(this.tr.GetString("MissingFile"), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            using (fCrea3 zone = new fCrea3())
            {
                // The mask is loaded once and serves both as the zone editor's picture and as the
                // mask that is saved.
                Image maschera = EyeComboBoxPopup.imageToPicture(this.txtFileMask.Text);
                zone.PictureBox1.Image = maschera;
                zone.pathName = this.txtFileMask.Text;
                // Guess borders looks for the first eye in the left half and the second in the right.
                zone.rettangoloDefZona1 = new Rectangle(0, 0, maschera.Width / 2, maschera.Height);
                // The width is Width - Width/2 so an odd width loses no column: for width 101,
                // zone 1 spans x 0–49 (width 50) and zone 2 starts at x=50 with width 51.
                zone.rettangoloDefZona2 = new Rectangle(maschera.Width / 2, 0, maschera.Width - (maschera.Width / 2), maschera.Height);
                // Cancelling here or in the save dialog returns without writing, so the form stays
                // open and OutFile is unchanged.
                if (zone.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                SaveFileDialog dialog = new SaveFileDialog();
                dialog.Filter = "EyeRoller Face (.jfa)|*.jfa";
                if (dialog.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                // The face and pupil are loaded only now. The zone outlines are read from fCrea3
                // after it returned OK.
                SalvaFaccia(dialog.FileName, EyeComboBoxPopup.imageToPicture(this.txtFileFace.Text), maschera,
                    EyeComboBoxPopup.imageToPicture(this.txtFilePupil.Text), zone.zona1Bordi, zone.zona2Bordi);
                // If SalvaFaccia throws, this assignment and the close are skipped.
                this.OutFile = dialog.FileName;
            }
            base.DialogResult = DialogResult.OK;
            base.Close();
        }

        /// <summary>
        /// Writes a .jfa: a zip of face.png, mask.png, pupil.png and properties.xml, the table "face"
        /// that fFace.LoadFromFile reads, each zone as the rectangles "x;y;width;height" of its region
        /// joined by '|'.
        /// </summary>
        internal static void SalvaFaccia(string file, Image faccia, Image maschera, Image pupilla, GraphicsPath zona1, GraphicsPath zona2)
        {
            DataSet ds = new DataSet("properties");
            DataTable table = ds.Tables.Add("face");
            foreach (string colonna in new string[] { "name", "version", "subject", "author", "contact", "site", "notes", "path1", "path2" })
            {
                table.Columns.Add(colonna);
            }
            // The name column is the target file name without its extension, so "C:\x\smile.jfa"
            // gives "smile". The other text fields stay empty.
            table.Rows.Add(Path.GetFileNameWithoutExtension(file), "", "", "", "", "", "", ZonaInStringa(zona1), ZonaInStringa(zona2));
            // File.Create overwrites an existing file. Disposing the ZipOutputStream finishes the
            // archive and closes the file.
            using (ZipOutputStream zip = new ZipOutputStream(File.Create(file)))
            {
                AggiungiVoce(zip, "face.png", faccia);
                AggiungiVoce(zip, "mask.png", maschera);
                AggiungiVoce(zip, "pupil.png", pupilla);
                AggiungiVoce(zip, "properties.xml", ds);
            }
        }

        /// <summary>
        /// Buffers the whole entry in memory, then copies it into the open zip entry. Any value
        /// that is not an Image is cast to DataSet.
        /// </summary>
        private static void AggiungiVoce(ZipOutputStream zip, string name, object contenuto)
        {
            MemoryStream stream = new MemoryStream();
            if (contenuto is Image)
            {
                ((Image)contenuto).Save(stream, ImageFormat.Png);
            }
            else
            {
                // With its schema, the empty text fields still come back as columns.
                ((DataSet)contenuto).WriteXml(stream, XmlWriteMode.WriteSchema);
            }
            // Each entry must be opened before its bytes are written and closed before the next
            // one starts.
            zip.PutNextEntry(new ZipEntry(name));
            stream.WriteTo(zip);
            zip.CloseEntry();
        }

        private static string ZonaInStringa(GraphicsPath zona)
        {
            // GDI+ closes an open outline itself; libgdiplus gives no scans for it, so close a copy.
            GraphicsPath chiusa = (GraphicsPath)zona.Clone();
            chiusa.CloseFigure();
            // The identity matrix keeps the scans in the outline's own coordinates. Each scan is a
            // horizontal band of the filled region.
            RectangleF[] scans = new Region(chiusa).GetRegionScans(new Matrix());
            string[] rettangoli = new string[scans.Length];
            for (int i = 0; i < scans.Length; i++)
            {
                // Rectangle.Round rounds each value on its own, so a scan (10.4, 20, 5.6, 1)
                // becomes "10;20;6;1". An empty region yields an empty string.
                Rectangle r = Rectangle.Round(scans[i]);
                rettangoli[i] = r.X + ";" + r.Y + ";" + r.Width + ";" + r.Height;
            }
            return string.Join("|", rettangoli);
        }

        private void btnModAut_Click(object sender, EventArgs e)
        {
            // The form is hidden while the automatic creator runs modally, then closed without
            // setting OutFile or DialogResult.
            base.Visible = false;
            new CreaAutomatico().ShowDialog();
            base.Close();
        }

        private void btnModMan_Click(object sender, EventArgs e)
        {
            // panel1 was added first to the form's controls, so it lies on top. Hiding it uncovers
            // the manual file fields.
            this.panel1.Visible = false;
        }

        private void fCrea_Load(object sender, EventArgs e)
        {
            this.txtFileFace.ApplicaTasto();
            this.txtFileMask.ApplicaTasto();
            this.txtFilePupil.ApplicaTasto();
            // The browse buttons take the help text of their text boxes, replacing the
            // "buttonN.HelpText" values set in InitializeComponent.
            this.labelTip1.SetHelpString(this.btnBrowseFace, this.labelTip1.GetHelpString(this.txtFileFace));
            this.labelTip1.SetHelpString(this.btnBrowseMask, this.labelTip1.GetHelpString(this.txtFileMask));
            this.labelTip1.SetHelpString(this.btnBrowsePupil, this.labelTip1.GetHelpString(this.txtFilePupil));
        }

        [STAThread]
        private static void Main()
        {
            // The file dialogs this form opens need the single-threaded apartment that STAThread
            // gives.
            Application.Run(new fCrea());
        }

        private void pictureBox1_Resize(object sender, EventArgs e)
        {
            // Fits the form around the preview: for a picture at y=10 that is 200 high, the height
            // is 200 + 20 + 12 = 232.
            base.Size = new Size(this.pictureBox1.Right + 20, this.pictureBox1.Height + (2 * this.pictureBox1.Location.Y) + 12);
        }

        private void txtFileFace_TextChanged(object sender, EventArgs e)
        {
            // Keeps the old image so it is disposed only after the box holds the new image or
            // null.
            Image previous = this.pictureBox1.Image;
            try
            {
                if (File.Exists(this.txtFileFace.Text))
                {
                    this.pictureBox1.Image = Image.FromFile(this.txtFileFace.Text);
                }
                else
                {
                    this.pictureBox1.Image = null;
                    // A missing path, or an unreadable image in the catch below, shrinks the
                    // preview to 5×5, and through pictureBox1_Resize this shrinks the form too.
                    this.pictureBox1.Size = new Size(5, 5);
                }
            }
            catch
            {
                this.pictureBox1.Image = null;
                this.pictureBox1.Size = new Size(5, 5);
            }
            // The replaced preview is released, with the file it kept locked.
            if (previous != null)
            {
                previous.Dispose();
            }
        }

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Opens the help page through the shell, which uses the default browser.
            Process.Start("http://eyeroller.example/eyeroller_creazionefaccia.php");
        }
    }
}
