/*
 * Shows a borderless, draggable face whose two pupils follow the mouse cursor, loaded from a .jfa
 * zip archive. LoadFromFile unpacks the archive's properties.xml and its face, mask, pupil and
 * optional pupil2 images, sizes the window to the face image and starts timer1. Each tick moves
 * each unlocked pupil toward the cursor while keeping it inside that eye's zone, path1 or path2,
 * and then invalidates the form. OnPaint layers face, pupils and mask, or draws a placeholder
 * screen when nothing is loaded or the face is suspended. A context menu toggles the locks, the
 * cross-eyed mirror, suspension, refresh rate and topmost state, and can register the .jfa file
 * association.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using BrinoNor.Utils;
using ICSharpCode.SharpZipLib.Zip;
using System.Diagnostics;

namespace EyeRoller
{
	public partial class fFace : Form
	{
		/// <summary>
		/// Owns timer1, so disposing the form also disposes the timer.
		/// </summary>
		private IContainer components;

		private BrinoNor.Transl trans;
		private Bitmap img_maschera;
		private Bitmap img_fondo;
		private Bitmap img_pupilla;
		private Bitmap img_pupilla2;
		private GraphicsPath path1;
		private GraphicsPath path2;
		/// <summary>
		/// Where the left button went down, in client coordinates; fFace_MouseMove subtracts it
		/// from the screen cursor position while dragging.
		/// </summary>
		private Point click;
		private bool lock_sx;
		private bool lock_dx;
		/// <summary>
		/// When true, the second pupil follows the cursor mirrored horizontally; toggled by
		/// menuStrabico.
		/// </summary>
		private bool strabico;
		/// <summary>
		/// Last cursor position in client coordinates, refreshed on every tick that isn't
		/// suspended.
		/// </summary>
		private Point p;
		/// <summary>
		/// Path of the face last loaded; set to null after a cancelled or failed load.
		/// </summary>
		private string m_file;
		private string face_name;
		private string face_version;
		private string face_subject;
		private string face_author;
		private string face_contact;
		private string face_notes;
		private string face_site;
		private ContextMenu menu;
		private MenuItem menuItem1;
		private MenuItem menuLoad;
		private MenuItem menuCreate;
		private MenuItem menuClose;
		private MenuItem menuLock;
		private MenuItem menuLock_left;
		private MenuItem menuLock_right;
		private MenuItem menuProp;
		private MenuItem menuLoadineditor;
		private LinkLabel linkLabel1;
		private MenuItem menuSuspend;
		private System.Windows.Forms.Timer timer1;
		private MenuItem menuSett;
		private MenuItem menuSett_top;
		private MenuItem menuStrabico;
		private MenuItem menuAssociate;
		private MenuItem menuSett_refreshspeed;
		private MenuItem menuSett_refreshspeed_low;
		private MenuItem menuSett_refreshspeed_medium;
		private MenuItem menuSett_refreshspeed_high;
		private MenuItem menuSett_followoutside;
		private MenuItem menuDown;
		private Point maschera_c;
		/// <summary>
		/// Top-left corner where img_pupilla is drawn, set by timer1_Tick through pupilPosition;
		/// pupilla2_c does the same for img_pupilla2.
		/// </summary>
		private Point pupilla_c;
		private Point pupilla2_c;
		private Point center_c;
		/// <summary>
		/// While true, ticks stop moving the pupils and OnPaint shows the placeholder screen
		/// instead of the face.
		/// </summary>
		private bool suspended;
		/// <summary>
		/// Outline of the title glyphs, built in fFace_Load and drawn by drawMenu.
		/// </summary>
		private GraphicsPath text_path;
		private Point text_pos;
		/// <summary>
		/// Off by default, so the pupils move only while the cursor is over the client area.
		/// </summary>
		private bool m_follow_outside;
		/// <summary>
		/// Index of the checked refresh-speed item: 0 is 200 ms, 1 is 100 ms and 2 is 50 ms between
		/// ticks.
		/// </summary>
		private int m_refreshspeed_index;

		public fFace(string[] args)
		{
			InitializeComponent();
			trans = new BrinoNor.Transl();
			// timer1 starts at its default 100 ms, the medium refresh speed.
			m_refreshspeed_index = 1;
			// The association's command passes the chosen .jfa first. It is opened on Load, after the
			// form has scaled itself, so the window keeps the face's size.
			if (args.Length > 0 && File.Exists(args[0]))
				Load += delegate { LoadFromFile(args[0]); };
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Magenta is both the back colour and the TransparencyKey, so every magenta pixel, the
		/// background's or an image's, is not drawn and the desktop shows through. timer1 is
		/// created disabled; only a successful LoadFromFile enables it.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(fFace));
			this.menu = new System.Windows.Forms.ContextMenu();
			this.menuLoad = new System.Windows.Forms.MenuItem();
			this.menuDown = new System.Windows.Forms.MenuItem();
			this.menuItem2 = new System.Windows.Forms.MenuItem();
			this.menuCreate = new System.Windows.Forms.MenuItem();
			this.menuSuspend = new System.Windows.Forms.MenuItem();
			this.menuLoadineditor = new System.Windows.Forms.MenuItem();
			this.menuAssociate = new System.Windows.Forms.MenuItem();
			this.menuSett = new System.Windows.Forms.MenuItem();
			this.menuSett_followoutside = new System.Windows.Forms.MenuItem();
			this.menuSett_refreshspeed = new System.Windows.Forms.MenuItem();
			this.menuSett_refreshspeed_low = new System.Windows.Forms.MenuItem();
			this.menuSett_refreshspeed_medium = new System.Windows.Forms.MenuItem();
			this.menuSett_refreshspeed_high = new System.Windows.Forms.MenuItem();
			this.menuSett_top = new System.Windows.Forms.MenuItem();
			this.menuItem5 = new System.Windows.Forms.MenuItem();
			this.menuLock = new System.Windows.Forms.MenuItem();
			this.menuLock_left = new System.Windows.Forms.MenuItem();
			this.menuLock_right = new System.Windows.Forms.MenuItem();
			this.menuStrabico = new System.Windows.Forms.MenuItem();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.menuProp = new System.Windows.Forms.MenuItem();
			this.menuItem3 = new System.Windows.Forms.MenuItem();
			this.menuClose = new System.Windows.Forms.MenuItem();
			this.linkLabel1 = new System.Windows.Forms.LinkLabel();
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			this.SuspendLayout();
			// 
			// menu
			// 
			this.menu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuLoad,
            this.menuDown,
            this.menuItem2,
            this.menuCreate,
            this.menuLoadineditor,
            this.menuItem5,
            this.menuSuspend,
            this.menuSett,
            this.menuLock,
            this.menuStrabico,
            this.menuItem1,
            this.menuProp,
            this.menuItem3,
            this.menuClose});
			this.menu.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("contextMenu1.RightToLeft")));
			this.menu.Popup += new System.EventHandler(this.menu_Popup);
			// 
			// menuLoad
			// 
			this.menuLoad.Enabled = ((bool)(resources.GetObject("menuLoad.Enabled")));
			this.menuLoad.Index = 0;
			this.menuLoad.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuLoad.Shortcut")));
			this.menuLoad.ShowShortcut = ((bool)(resources.GetObject("menuLoad.ShowShortcut")));
			this.menuLoad.Text = resources.GetString("menuLoad.Text");
			this.menuLoad.Visible = ((bool)(resources.GetObject("menuLoad.Visible")));
			this.menuLoad.Click += new System.EventHandler(this.menuLoad_Click);
			// 
			// menuDown
			// 
			this.menuDown.Enabled = ((bool)(resources.GetObject("menuDown.Enabled")));
			this.menuDown.Index = 1;
			this.menuDown.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuDown.Shortcut")));
			this.menuDown.ShowShortcut = ((bool)(resources.GetObject("menuDown.ShowShortcut")));
			this.menuDown.Text = resources.GetString("menuDown.Text");
			this.menuDown.Visible = ((bool)(resources.GetObject("menuDown.Visible")));
			this.menuDown.Click += new System.EventHandler(this.menuDown_Click);
			// 
			// menuItem2
			// 
			this.menuItem2.Enabled = ((bool)(resources.GetObject("menuItem2.Enabled")));
			this.menuItem2.Index = 2;
			this.menuItem2.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem2.Shortcut")));
			this.menuItem2.ShowShortcut = ((bool)(resources.GetObject("menuItem2.ShowShortcut")));
			this.menuItem2.Text = resources.GetString("menuItem2.Text");
			this.menuItem2.Visible = ((bool)(resources.GetObject("menuItem2.Visible")));
			// 
			// menuCreate
			// 
			this.menuCreate.Enabled = ((bool)(resources.GetObject("menuCreate.Enabled")));
			this.menuCreate.Index = 3;
			this.menuCreate.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuCreate.Shortcut")));
			this.menuCreate.ShowShortcut = ((bool)(resources.GetObject("menuCreate.ShowShortcut")));
			this.menuCreate.Text = resources.GetString("menuCreate.Text");
			this.menuCreate.Visible = ((bool)(resources.GetObject("menuCreate.Visible")));
			this.menuCreate.Click += new System.EventHandler(this.menuCreate_Click);
			// 
			// menuSuspend
			// 
			this.menuSuspend.Enabled = ((bool)(resources.GetObject("menuSuspend.Enabled")));
			this.menuSuspend.Index = 6;
			this.menuSuspend.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuSuspend.Shortcut")));
			this.menuSuspend.ShowShortcut = ((bool)(resources.GetObject("menuSuspend.ShowShortcut")));
			this.menuSuspend.Text = resources.GetString("menuSuspend.Text");
			this.menuSuspend.Visible = ((bool)(resources.GetObject("menuSuspend.Visible")));
			this.menuSuspend.Click += new System.EventHandler(this.menuSuspend_Click);
			// 
			// menuLoadineditor
			// 
			this.menuLoadineditor.Enabled = ((bool)(resources.GetObject("menuLoadineditor.Enabled")));
			this.menuLoadineditor.Index = 4;
			this.menuLoadineditor.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuLoadineditor.Shortcut")));
			this.menuLoadineditor.ShowShortcut = ((bool)(resources.GetObject("menuLoadineditor.ShowShortcut")));
			this.menuLoadineditor.Text = resources.GetString("menuLoadineditor.Text");
			this.menuLoadineditor.Visible = ((bool)(resources.GetObject("menuLoadineditor.Visible")));
			this.menuLoadineditor.Click += new System.EventHandler(this.menuEditor_Click);
			// 
			// menuItem5
			// 
			this.menuItem5.Enabled = ((bool)(resources.GetObject("menuItem5.Enabled")));
			this.menuItem5.Index = 5;
			this.menuItem5.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem5.Shortcut")));
			this.menuItem5.ShowShortcut = ((bool)(resources.GetObject("menuItem5.ShowShortcut")));
			this.menuItem5.Text = resources.GetString("menuItem5.Text");
			this.menuItem5.Visible = ((bool)(resources.GetObject("menuItem5.Visible")));
			// 
			// menuSett
			// 
			this.menuSett.Enabled = ((bool)(resources.GetObject("menuSett.Enabled")));
			this.menuSett.Index = 7;
			this.menuSett.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuSett_followoutside,
            this.menuSett_refreshspeed,
            this.menuSett_top,
            this.menuAssociate});
			this.menuSett.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuSett.Shortcut")));
			this.menuSett.ShowShortcut = ((bool)(resources.GetObject("menuSett.ShowShortcut")));
			this.menuSett.Text = resources.GetString("menuSett.Text");
			this.menuSett.Visible = ((bool)(resources.GetObject("menuSett.Visible")));
			this.menuSett.Select += new System.EventHandler(this.menuSett_Select);
			// 
			// menuSett_followoutside
			// 
			this.menuSett_followoutside.Enabled = ((bool)(resources.GetObject("menuSett_followoutside.Enabled")));
			this.menuSett_followoutside.Index = 0;
			this.menuSett_followoutside.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuSett_followoutside.Shortcut")));
			this.menuSett_followoutside.ShowShortcut = ((bool)(resources.GetObject("menuSett_followoutside.ShowShortcut")));
			this.menuSett_followoutside.Text = resources.GetString("menuSett_followoutside.Text");
			this.menuSett_followoutside.Visible = ((bool)(resources.GetObject("menuSett_followoutside.Visible")));
			this.menuSett_followoutside.Click += new System.EventHandler(this.menuSett_followoutside_Click);
			// 
			// menuSett_refreshspeed
			// 
			this.menuSett_refreshspeed.Enabled = ((bool)(resources.GetObject("menuSett_refreshspeed.Enabled")));
			this.menuSett_refreshspeed.Index = 1;
			this.menuSett_refreshspeed.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuSett_refreshspeed_low,
            this.menuSett_refreshspeed_medium,
            this.menuSett_refreshspeed_high});
			this.menuSett_refreshspeed.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuSett_refreshspeed.Shortcut")));
			this.menuSett_refreshspeed.ShowShortcut = ((bool)(resources.GetObject("menuSett_refreshspeed.ShowShortcut")));
			this.menuSett_refreshspeed.Text = resources.GetString("menuSett_refreshspeed.Text");
			this.menuSett_refreshspeed.Visible = ((bool)(resources.GetObject("menuSett_refreshspeed.Visible")));
			this.menuSett_refreshspeed.Select += new System.EventHandler(this.menuSett_refreshspeed_Select);
			// 
			// menuSett_refreshspeed_low
			// 
			this.menuSett_refreshspeed_low.Enabled = ((bool)(resources.GetObject("menuSett_refreshspeed_low.Enabled")));
			this.menuSett_refreshspeed_low.Index = 0;
			this.menuSett_refreshspeed_low.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuSett_refreshspeed_low.Shortcut")));
			this.menuSett_refreshspeed_low.ShowShortcut = ((bool)(resources.GetObject("menuSett_refreshspeed_low.ShowShortcut")));
			this.menuSett_refreshspeed_low.Text = resources.GetString("menuSett_refreshspeed_low.Text");
			this.menuSett_refreshspeed_low.Visible = ((bool)(resources.GetObject("menuSett_refreshspeed_low.Visible")));
			this.menuSett_refreshspeed_low.Click += new System.EventHandler(this.menuSett_refreshspeed_XXX_Click);
			// 
			// menuSett_refreshspeed_medium
			// 
			this.menuSett_refreshspeed_medium.Enabled = ((bool)(resources.GetObject("menuSett_refreshspeed_medium.Enabled")));
			this.menuSett_refreshspeed_medium.Index = 1;
			this.menuSett_refreshspeed_medium.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuSett_refreshspeed_medium.Shortcut")));
			this.menuSett_refreshspeed_medium.ShowShortcut = ((bool)(resources.GetObject("menuSett_refreshspeed_medium.ShowShortcut")));
			this.menuSett_refreshspeed_medium.Text = resources.GetString("menuSett_refreshspeed_medium.Text");
			this.menuSett_refreshspeed_medium.Visible = ((bool)(resources.GetObject("menuSett_refreshspeed_medium.Visible")));
			this.menuSett_refreshspeed_medium.Click += new System.EventHandler(this.menuSett_refreshspeed_XXX_Click);
			// 
			// menuSett_refreshspeed_high
			// 
			this.menuSett_refreshspeed_high.Enabled = ((bool)(resources.GetObject("menuSett_refreshspeed_high.Enabled")));
			this.menuSett_refreshspeed_high.Index = 2;
			this.menuSett_refreshspeed_high.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuSett_refreshspeed_high.Shortcut")));
			this.menuSett_refreshspeed_high.ShowShortcut = ((bool)(resources.GetObject("menuSett_refreshspeed_high.ShowShortcut")));
			this.menuSett_refreshspeed_high.Text = resources.GetString("menuSett_refreshspeed_high.Text");
			this.menuSett_refreshspeed_high.Visible = ((bool)(resources.GetObject("menuSett_refreshspeed_high.Visible")));
			this.menuSett_refreshspeed_high.Click += new System.EventHandler(this.menuSett_refreshspeed_XXX_Click);
			// 
			// menuSett_top
			// 
			this.menuSett_top.Enabled = ((bool)(resources.GetObject("menuSett_top.Enabled")));
			this.menuSett_top.Index = 2;
			this.menuSett_top.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuSett_top.Shortcut")));
			this.menuSett_top.ShowShortcut = ((bool)(resources.GetObject("menuSett_top.ShowShortcut")));
			this.menuSett_top.Text = resources.GetString("menuSett_top.Text");
			this.menuSett_top.Visible = ((bool)(resources.GetObject("menuSett_top.Visible")));
			this.menuSett_top.Click += new System.EventHandler(this.menuSett_top_Click);
			// 
			// menuAssociate
			// 
			this.menuAssociate.Enabled = ((bool)(resources.GetObject("menuAssociate.Enabled")));
			this.menuAssociate.Index = 3;
			this.menuAssociate.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuAssociate.Shortcut")));
			this.menuAssociate.ShowShortcut = ((bool)(resources.GetObject("menuAssociate.ShowShortcut")));
			this.menuAssociate.Text = resources.GetString("menuAssociate.Text");
			this.menuAssociate.Visible = ((bool)(resources.GetObject("menuAssociate.Visible")));
			this.menuAssociate.Click += new System.EventHandler(this.menuAssociate_Click);
			// 
			// menuLock
			// 
			this.menuLock.Enabled = ((bool)(resources.GetObject("menuLock.Enabled")));
			this.menuLock.Index = 8;
			this.menuLock.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuLock_left,
            this.menuLock_right});
			this.menuLock.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuLock.Shortcut")));
			this.menuLock.ShowShortcut = ((bool)(resources.GetObject("menuLock.ShowShortcut")));
			this.menuLock.Text = resources.GetString("menuLock.Text");
			this.menuLock.Visible = ((bool)(resources.GetObject("menuLock.Visible")));
			this.menuLock.Select += new System.EventHandler(this.menuLock_Select);
			// 
			// menuLock_left
			// 
			this.menuLock_left.Enabled = ((bool)(resources.GetObject("menuLock_left.Enabled")));
			this.menuLock_left.Index = 0;
			this.menuLock_left.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuLock_left.Shortcut")));
			this.menuLock_left.ShowShortcut = ((bool)(resources.GetObject("menuLock_left.ShowShortcut")));
			this.menuLock_left.Text = resources.GetString("menuLock_left.Text");
			this.menuLock_left.Visible = ((bool)(resources.GetObject("menuLock_left.Visible")));
			this.menuLock_left.Click += new System.EventHandler(this.menuLock_sx_Click);
			// 
			// menuLock_right
			// 
			this.menuLock_right.Enabled = ((bool)(resources.GetObject("menuLock_right.Enabled")));
			this.menuLock_right.Index = 1;
			this.menuLock_right.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuLock_right.Shortcut")));
			this.menuLock_right.ShowShortcut = ((bool)(resources.GetObject("menuLock_right.ShowShortcut")));
			this.menuLock_right.Text = resources.GetString("menuLock_right.Text");
			this.menuLock_right.Visible = ((bool)(resources.GetObject("menuLock_right.Visible")));
			this.menuLock_right.Click += new System.EventHandler(this.menuLock_dx_Click);
			// 
			// menuStrabico
			// 
			this.menuStrabico.Enabled = ((bool)(resources.GetObject("menuStrabico.Enabled")));
			this.menuStrabico.Index = 9;
			this.menuStrabico.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuStrabico.Shortcut")));
			this.menuStrabico.ShowShortcut = ((bool)(resources.GetObject("menuStrabico.ShowShortcut")));
			this.menuStrabico.Text = resources.GetString("menuStrabico.Text");
			this.menuStrabico.Visible = ((bool)(resources.GetObject("menuStrabico.Visible")));
			this.menuStrabico.Click += new System.EventHandler(this.menuStrabico_Click);
			// 
			// menuItem1
			// 
			this.menuItem1.Enabled = ((bool)(resources.GetObject("menuItem1.Enabled")));
			this.menuItem1.Index = 10;
			this.menuItem1.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem1.Shortcut")));
			this.menuItem1.ShowShortcut = ((bool)(resources.GetObject("menuItem1.ShowShortcut")));
			this.menuItem1.Text = resources.GetString("menuItem1.Text");
			this.menuItem1.Visible = ((bool)(resources.GetObject("menuItem1.Visible")));
			// 
			// menuProp
			// 
			this.menuProp.Enabled = ((bool)(resources.GetObject("menuProp.Enabled")));
			this.menuProp.Index = 11;
			this.menuProp.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuProp.Shortcut")));
			this.menuProp.ShowShortcut = ((bool)(resources.GetObject("menuProp.ShowShortcut")));
			this.menuProp.Text = resources.GetString("menuProp.Text");
			this.menuProp.Visible = ((bool)(resources.GetObject("menuProp.Visible")));
			this.menuProp.Click += new System.EventHandler(this.menuProp_Click);
			// 
			// menuItem3
			// 
			this.menuItem3.Enabled = ((bool)(resources.GetObject("menuItem3.Enabled")));
			this.menuItem3.Index = 12;
			this.menuItem3.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem3.Shortcut")));
			this.menuItem3.ShowShortcut = ((bool)(resources.GetObject("menuItem3.ShowShortcut")));
			this.menuItem3.Text = resources.GetString("menuItem3.Text");
			this.menuItem3.Visible = ((bool)(resources.GetObject("menuItem3.Visible")));
			// 
			// menuClose
			// 
			this.menuClose.Enabled = ((bool)(resources.GetObject("menuClose.Enabled")));
			this.menuClose.Index = 13;
			this.menuClose.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuClose.Shortcut")));
			this.menuClose.ShowShortcut = ((bool)(resources.GetObject("menuClose.ShowShortcut")));
			this.menuClose.Text = resources.GetString("menuClose.Text");
			this.menuClose.Visible = ((bool)(resources.GetObject("menuClose.Visible")));
			this.menuClose.Click += new System.EventHandler(this.menuClose_Click);
			// 
			// linkLabel1
			// 
			this.linkLabel1.AccessibleDescription = resources.GetString("linkLabel1.AccessibleDescription");
			this.linkLabel1.AccessibleName = resources.GetString("linkLabel1.AccessibleName");
			this.linkLabel1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("linkLabel1.Anchor")));
			this.linkLabel1.AutoSize = ((bool)(resources.GetObject("linkLabel1.AutoSize")));
			this.linkLabel1.BackColor = System.Drawing.Color.Transparent;
			this.linkLabel1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("linkLabel1.Dock")));
			this.linkLabel1.Enabled = ((bool)(resources.GetObject("linkLabel1.Enabled")));
			this.linkLabel1.Font = ((System.Drawing.Font)(resources.GetObject("linkLabel1.Font")));
			this.linkLabel1.Image = ((System.Drawing.Image)(resources.GetObject("linkLabel1.Image")));
			this.linkLabel1.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("linkLabel1.ImageAlign")));
			this.linkLabel1.ImageIndex = ((int)(resources.GetObject("linkLabel1.ImageIndex")));
			this.linkLabel1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("linkLabel1.ImeMode")));
			this.linkLabel1.LinkArea = ((System.Windows.Forms.LinkArea)(resources.GetObject("linkLabel1.LinkArea")));
			this.linkLabel1.Location = ((System.Drawing.Point)(resources.GetObject("linkLabel1.Location")));
			this.linkLabel1.Name = "linkLabel1";
			this.linkLabel1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("linkLabel1.RightToLeft")));
			this.linkLabel1.Size = ((System.Drawing.Size)(resources.GetObject("linkLabel1.Size")));
			this.linkLabel1.TabIndex = ((int)(resources.GetObject("linkLabel1.TabIndex")));
			this.linkLabel1.TabStop = true;
			this.linkLabel1.Text = resources.GetString("linkLabel1.Text");
			this.linkLabel1.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("linkLabel1.TextAlign")));
			this.linkLabel1.Visible = ((bool)(resources.GetObject("linkLabel1.Visible")));
			this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
			// 
			// timer1
			// 
			this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
			// 
			// fFace
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackColor = System.Drawing.Color.Magenta;
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
			this.ContextMenu = this.menu;
			this.Controls.Add(this.linkLabel1);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.MaximizeBox = false;
			this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
			this.MinimizeBox = false;
			this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
			this.Name = "fFace";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
			this.Text = resources.GetString("$this.Text");
			this.TransparencyKey = System.Drawing.Color.Magenta;
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.fFace_MouseDown);
			this.Load += new System.EventHandler(this.fFace_Load);
			this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.fFace_MouseMove);
			this.ResumeLayout(false);

		}

		private MenuItem menuItem2;
		private MenuItem menuItem3;
		private MenuItem menuItem5;

		[STAThread]
		private static void Main(string[] args)
		{
			// "-register" as the first argument writes the file association and exits without
			// opening a window; other arguments go to the form, which opens args[0] if it names an
			// existing file.
			if (args.Length > 0 && args[0] == "-register")
			{
				RegisterAssociation();
				return;
			}

			Application.EnableVisualStyles();
			Application.DoEvents();

			// Add the event handler for handling UI thread exceptions to the
			// event.
			Application.ThreadException +=
				new ThreadExceptionEventHandler(Application_ThreadException);

			Application.Run(new fFace(args));
		}

		/// <summary>
		/// When the error dialog returns Abort, the process is ended: CloseMainWindow asks the
		/// window to close and Kill then terminates it; any other result lets the program continue.
		/// </summary>
		private static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
		{
			ObvoLor.forms.Form_Exception f = new ObvoLor.forms.Form_Exception(e.Exception);
			if (f.ShowDialog() == DialogResult.Abort)
			{
				Process.GetCurrentProcess().CloseMainWindow();
				Process.GetCurrentProcess().Kill();
			}
		}

		#region Utility

		private void fFace_Load(object sender, EventArgs e)
		{
			// Built on Load, before the placeholder paint that needs it; 48 is the em size, style
			// 0 is regular and the glyphs start at the origin.
			text_path = new GraphicsPath();
			text_path.AddString("EyeRoller", FontFamily.GenericSansSerif, 0, 48f, new PointF(0, 0), StringFormat.GenericDefault);
		}

		/// <summary>
		/// Asks for a .jfa and loads it; on cancel m_file is cleared and false returned, while the
		/// face already on screen stays.
		/// </summary>
		internal bool LoadFromFile()
		{
			OpenFileDialog d = new OpenFileDialog();
			d.Filter = "EyeRoller Face (.jfa)|*.jfa";
			if (DialogResult.OK == d.ShowDialog())
			{
				return LoadFromFile(d.FileName);
			}
			m_file = null;
			return false;
		}

		private void RestoreVar()
		{
			// Only the eye locks are reset; the images are replaced once a whole face is read.
			lock_dx = lock_sx = false;
		}

		internal bool LoadFromFile(string file)
		{
			// Borderless so the window's outline is only the face; set before reading, it stays
			// even when the load fails.
			FormBorderStyle = FormBorderStyle.None;
			RestoreVar();

			// ZipInputStream walks the entries in archive order; each GetNextEntry makes Read
			// return that entry's data.
			ZipInputStream i = new ZipInputStream(File.OpenRead(file));
			ZipEntry entry;
			DataSet ds = new DataSet();
			int len = 2048;
			byte[] buffer;
			MemoryStream entryStream;
			string entry_name_onlyfile = null;
			// The images of this file alone, so one that lacks an image can't keep the previous face's.
			Bitmap fondo = null, maschera = null, pupilla = null, pupilla2 = null;
			// The file is closed even when an entry fails to read.
			try
			{
				while ((entry = i.GetNextEntry()) != null)
				{
					len = 2048;
					buffer = new byte[len];
					entryStream = new MemoryStream();
					// Read returns 0 at the end of the current entry, so each entry is copied
					// whole into entryStream in chunks of up to 2048 bytes.
					while (true)
					{
						len = i.Read(buffer, 0, buffer.Length);
						if (len <= 0)
							break;
						entryStream.Write(buffer, 0, len);
					}

					// Rewound so ReadXml and Image.FromStream start at the entry's first byte
					// rather than at its end.
					entryStream.Seek(0, SeekOrigin.Begin);

					// Any entry whose name ends with properties.xml, in any folder, is read into
					// ds.
					if (entry.Name.EndsWith("properties.xml"))
					{
						ds.ReadXml(entryStream);
					}
					else
					{
						// Keeps only the text after the last '/', so the folder an image sits in
						// doesn't change which image it fills.
						if (entry.Name.IndexOf("/") != -1)
							entry_name_onlyfile = entry.Name.Remove(0, entry.Name.LastIndexOf("/") + 1);
						else
							entry_name_onlyfile = entry.Name;

						// The part of the file name before its last dot picks the image, e.g.
						// "faces/pupil2.png" gives "pupil2". Entries with other names, folders among
						// them, are read and then dropped.
						switch (Path.GetFileNameWithoutExtension(entry_name_onlyfile))
						{
							// If the archive holds two entries for the same image, the later one
							// replaces the earlier.
							case "face":
								fondo = (Bitmap)Image.FromStream(entryStream);
								break;
							case "mask":
								maschera = (Bitmap)Image.FromStream(entryStream);
								break;
							case "pupil":
								pupilla = (Bitmap)Image.FromStream(entryStream);
								break;
							case "pupil2":
								pupilla2 = (Bitmap)Image.FromStream(entryStream);
								break;
						}

					}

					// entryStream stays open: an image read from a stream keeps it as its source.
				}
			}
			finally
			{
				i.Close();
			}

			// properties.xml and the face, mask and pupil images are required; pupil2 is optional.
			if (ds.Tables.Count == 0 || maschera == null || fondo == null || pupilla == null)
			{
				MessageBox.Show(trans.GetString("CantLoad"), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
				// A failed load clears m_file; the face shown before stays.
				m_file = null;
				return false;
			}

			// Assigned only after the checks pass, so a rejected file leaves the previous face
			// drawn.
			img_fondo = fondo;
			img_maschera = maschera;
			img_pupilla = pupilla;
			img_pupilla2 = pupilla2;
			// Without a pupil2 entry both eyes draw the same pupil bitmap.
			if (img_pupilla2 == null)
				img_pupilla2 = img_pupilla;

			// The window takes the face image's size, which with no border equals the client area
			// that the zones and pupil positions are measured in.
			Size = img_fondo.Size;

			// Only the first row of the table named face is read; its columns are name, version,
			// subject, author, contact, site, notes, path1 and path2.
			DataRow r = ds.Tables["face"].Rows[0];
			face_name = r["name"].ToString();
			face_version = r["version"].ToString();
			face_subject = r["subject"].ToString();
			face_author = r["author"].ToString();
			face_contact = r["contact"].ToString();
			face_site = r["site"].ToString();
			face_notes = r["notes"].ToString();

			// path1 bounds the pupil drawn from img_pupilla at pupilla_c, path2 the one drawn from
			// img_pupilla2 at pupilla2_c.
			path1 = ConvertStringByteRect2Path(r["path1"].ToString());
			path2 = ConvertStringByteRect2Path(r["path2"].ToString());

			// Lowers the priority of the UI thread, the thread on which the timer ticks and
			// painting run.
			Thread.CurrentThread.Priority = ThreadPriority.BelowNormal;

			m_file = file;
			// Starting the timer and clearing suspended let the next tick place the pupils; hiding
			// the link leaves only the face on screen.
			timer1.Enabled = true;
			suspended = false;
			linkLabel1.Visible = false;

			return true;
		}

		/// <summary>
		/// Parses "x;y;width;height": "10;20;30;40" gives a 30 by 40 rectangle at (10,20). Any
		/// other number of parts gives Rectangle.Empty, and a part that isn't an integer makes
		/// int.Parse throw.
		/// </summary>
		private static Rectangle ConvertRectString2Rect(string rettangoloStringa)
		{
			string[] temp = rettangoloStringa.Split(';');

			if (temp.Length != 4)
				return Rectangle.Empty;

			return new Rectangle(int.Parse(temp[0]), int.Parse(temp[1]), int.Parse(temp[2]), int.Parse(temp[3]));
		}



		/// <summary>
		/// A zone is stored as rectangles "x;y;width;height" joined by '|'.
		/// </summary>
		internal static GraphicsPath ConvertStringByteRect2Path(string rettangoli)
		{
			// Empty parts, as in "a||b" or a trailing '|', are skipped; an empty string gives an
			// empty path, which contains no point.
			GraphicsPath path = new GraphicsPath();
			foreach (string rettangolo in rettangoli.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries))
				path.AddRectangle(ConvertRectString2Rect(rettangolo));
			return path;
		}

		private void fFace_MouseDown(object sender, MouseEventArgs e)
		{
			// Only the left button starts a drag, matching the check in fFace_MouseMove.
			if (e.Button == MouseButtons.Left)
				click = new Point(e.X, e.Y);
		}

		private void timer1_Tick(object sender, EventArgs e)
		{
			if (!suspended)
			{
				// Cursor.Position is in screen coordinates; PointToClient makes it comparable with
				// the zones, which are in face-image pixels.
				p = PointToClient(Cursor.Position);
				// With Follow outside off, a cursor off the window leaves the pupils where they are.
				if (m_follow_outside || ClientRectangle.Contains(p))
				{
					if (!lock_sx)
						pupilla_c = pupilPosition(path1, img_pupilla, p);
					// Cross-eyed: the second eye aims at the cursor mirrored across the vertical centre line.
					if (!lock_dx)
						pupilla2_c = pupilPosition(path2, img_pupilla2, strabico ? new Point(ClientSize.Width - p.X, p.Y) : p);
				}
			}
			// Repaints on every tick, suspended or not, so a change of suspension shows up on the
			// next tick.
			Invalidate();
		}

		/// <summary>
		/// The top-left corner where the pupil is drawn: its centre on the target inside the zone, else
		/// on the zone's point nearest to the target.
		/// </summary>
		private Point pupilPosition(GraphicsPath zona, Bitmap pupilla, Point target)
		{
			// Example: a 10x8 pupil with target (40,30) inside the zone gives (35,26). Outside the
			// zone, the target is first replaced by the point from
			// closerDistanceGraphicsPathPoint.
			if (!zona.IsVisible(target))
				target = closerDistanceGraphicsPathPoint(zona, target);
			return new Point(target.X - pupilla.Width / 2, target.Y - pupilla.Height / 2);
		}

		private void fFace_MouseMove(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				// MousePosition is in screen coordinates; subtracting the grab offset keeps the
				// spot pressed in fFace_MouseDown under the cursor.
				this.Location = new Point(MousePosition.X - click.X, MousePosition.Y - click.Y);
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			// Before any face is loaded, or while suspended, the placeholder and the link are
			// shown.
			if ((suspended || img_fondo == null || path1 == null))
			{
				drawMenu(e);

				if (!linkLabel1.Visible)
					linkLabel1.Visible = true;

				return;
			}
			else
			{
				if (linkLabel1.Visible)
					linkLabel1.Visible = false;

				// Layer order matters: face first, then both pupils, then the mask last so it
				// covers the pupils wherever its pixels are drawn.
				e.Graphics.DrawImage(img_fondo, 0, 0, img_fondo.Width, img_fondo.Height);

				e.Graphics.DrawImage(img_pupilla, pupilla_c.X, pupilla_c.Y, img_pupilla.Width, img_pupilla.Height);
				e.Graphics.DrawImage(img_pupilla2, pupilla2_c.X, pupilla2_c.Y, img_pupilla2.Width, img_pupilla2.Height);
				e.Graphics.DrawImage(img_maschera, 0, 0, img_maschera.Width, img_maschera.Height);
			}
		}

		private void drawMenu(PaintEventArgs e)
		{
			// sfondo
			e.Graphics.FillRectangle(SystemBrushes.Control, ClientRectangle);
			// bordo
			ControlPaint.DrawBorder(e.Graphics, ClientRectangle, SystemColors.ActiveBorder, ButtonBorderStyle.Dashed);
			// scritta
			e.Graphics.FillPath(Brushes.Blue, text_path);
			// Antialiasing is set after the fill, so it applies to the cyan outline and the text
			// drawn next.
			e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
			using (Pen contorno = new Pen(Color.Cyan, 1.5f))
				e.Graphics.DrawPath(contorno, text_path);
			// "Versione"
			e.Graphics.DrawString(
				trans.GetString("Version") + " " + Application.ProductVersion,
				Font,
				SystemBrushes.ControlText,
				10, text_path.GetBounds().Bottom + 5);
			// "Click con il tasto destro"
			using (Font grassetto = new Font(Font, FontStyle.Bold))
				e.Graphics.DrawString(trans.GetString("RightMenu"),
					grassetto,
					SystemBrushes.ControlText,
					10, Height / 2 - 20);
			// copyright
			e.Graphics.DrawString("© 2005 BrinoNor",
				Font,
				SystemBrushes.ControlText,
				10, Height - 19);
		}

		/// <summary>
		/// Calcola la distanza dalla posizione del <paramref name="p"/> al punto più vicino del <paramref name="gp"/>
		/// </summary>
		/// <param name="gp">Il percorso</param>
		/// <param name="p">La posizione arbitraria del punto</param>
		/// <returns>Restituisce le coordinate del punto più vicino sul percorso</returns>
		private Point closerDistanceGraphicsPathPoint(GraphicsPath gp, Point p)
		{
			float distPiuPiccola1 = float.MaxValue;
			Point closerP = new Point(0);

			// PathPoints holds the corners of each rectangle added by ConvertStringByteRect2Path,
			// so only corners are candidates. Example: zone 10;10;20;20 and p (50,12) give
			// (30,10), at about 20.1. The strict comparison keeps the first of equally near
			// corners; an empty path returns (0,0).
			for (int i = 0; i < gp.PathPoints.Length; i++)
			{
				Point currP = Point.Round(gp.PathPoints[i]);

				if (distPiuPiccola1 > convertDistancesForPoint(currP, p))
				{
					distPiuPiccola1 = convertDistancesForPoint(currP, p);
					closerP = currP;
				}
			}
			return closerP;
		}

		/// <summary>
		/// Calcola la distanza tra due punti
		/// </summary>
		/// <param name="p1">Il primo punto</param>
		/// <param name="p2">Il secondo punto</param>
		/// <returns>La distanza tra i due punti</returns>
		private float convertDistancesForPoint(Point p1, Point p2)
		{

			return Convert.ToSingle(Math.Sqrt(Math.Pow(p2.X - p1.X, 2) + Math.Pow(p2.Y - p1.Y, 2)));
		}
		#endregion

		#region Menu Event Handlers

		private void menuCreate_Click(object sender, EventArgs e)
		{
			// Ticks stop moving the pupils while the dialog is open; after OK the new file is
			// loaded and suspension is cleared, otherwise the earlier state returns.
			bool o_suspended = suspended;
			suspended = true;
			using (fCrea f_crea = new fCrea())
			{
				if (DialogResult.OK == f_crea.ShowDialog())
				{
					LoadFromFile(f_crea.OutFile);
					o_suspended = false;
				}
			}
			suspended = o_suspended;
		}

		private void menuProp_Click(object sender, EventArgs e)
		{
			// The translated Properties string takes the seven fields as {0} to {6} in this order.
			MessageBox.Show(string.Format(trans.GetString("Properties"), face_name, face_version, face_subject,
				face_author, face_contact, face_site, face_notes), Application.ProductName);
		}

		private void menuClose_Click(object sender, EventArgs e)
		{
			Close();
		}

		private void menuLoad_Click(object sender, EventArgs e)
		{
			LoadFromFile();
		}

		private void menu_Popup(object sender, EventArgs e)
		{
			// Items that act on a face are enabled only once img_fondo is set; the others keep
			// what the resources set.
			menuProp.Enabled = menuLock.Enabled = menuSett_followoutside.Enabled = menuSett_refreshspeed.Enabled = menuSett_top.Enabled
				= menuSuspend.Enabled = (img_fondo != null);

			menuStrabico.Checked = strabico;

			menuSuspend.Checked = suspended;
		}

		private void menuLock_sx_Click(object sender, EventArgs e)
		{
			lock_sx = !lock_sx;
		}

		private void menuLock_dx_Click(object sender, EventArgs e)
		{
			lock_dx = !lock_dx;
		}

		private void menuLock_Select(object sender, EventArgs e)
		{
			// The checks are refreshed when the submenu opens, since the click handlers only
			// toggle the fields.
			menuLock_left.Checked = lock_sx;
			menuLock_right.Checked = lock_dx;
		}

		private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			System.Diagnostics.Process.Start("http://homepage.example");
		}

		private void menuSett_Select(object sender, EventArgs e)
		{
			menuSett_followoutside.Checked = m_follow_outside;
		}

		private void menuSett_refreshspeed_Select(object sender, EventArgs e)
		{
			foreach (MenuItem me in menuSett_refreshspeed.MenuItems)
				me.Checked = false;

			// m_refreshspeed_index matches the items' Index, so it selects the item for the
			// current interval.
			menuSett_refreshspeed.MenuItems[m_refreshspeed_index].Checked = true;
		}

		private void menuSett_followoutside_Click(object sender, EventArgs e)
		{
			m_follow_outside = !m_follow_outside;
		}

		private void menuSett_refreshspeed_XXX_Click(object sender, EventArgs e)
		{
			// Item Index 0, 1 and 2 set 200, 100 and 50 ms; a shorter interval moves the pupils
			// more often.
			m_refreshspeed_index = ((MenuItem)sender).Index;
			switch (m_refreshspeed_index)
			{
				case 0: timer1.Interval = 200;
					break;
				case 1: timer1.Interval = 100;
					break;
				case 2: timer1.Interval = 50;
					break;
			}
		}

		private void menuSett_top_Click(object sender, EventArgs e)
		{
			// TopMost follows the item's own check state, so the window starts not topmost, like
			// the unchecked item.
			menuSett_top.Checked = !menuSett_top.Checked;
			this.TopMost = menuSett_top.Checked;
		}

		private void menuStrabico_Click(object sender, EventArgs e)
		{
			strabico = !strabico;
		}

		private void menuEditor_Click(object sender, EventArgs e)
		{
			using (CreaAutomatico ca = new CreaAutomatico())
			{
				using (OpenFileDialog f = new OpenFileDialog())
				{
					f.Filter = "EyeRoller Face (*.jfa)|*.jfa";
					if (DialogResult.OK == f.ShowDialog())
					{
						// Only a file that init_from_jfa accepts opens the CreaAutomatico dialog;
						// the face on screen is left as it is.
						if (ca.init_from_jfa(f.FileName))
						{
							ca.ShowDialog();
						}
					}
				}
			}
		}

		private void menuSuspend_Click(object sender, EventArgs e)
		{
			suspended = !suspended;
		}

		private void menuAssociate_Click(object sender, EventArgs e)
		{
			RegisterAssociation();
		}

		/// <summary>
		/// "Salva" le impostazioni per far funzionare .jfa
		/// </summary>
		public static void RegisterAssociation()
		{
			// .jfa association
			string extension = ".jfa";
			string fileTypeDescr = "EyeRoller Face";
			// Writes under HKEY_CLASSES_ROOT a file type key whose default value is the
			// description, with DefaultIcon pointing at the executable's first icon.
			Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.ClassesRoot.CreateSubKey("BrinoNor.EyeRoller" + extension);
			key.SetValue(/* tipo chiave*/ null, /*valore chiave*/fileTypeDescr);
			Microsoft.Win32.RegistryKey tipo = key;
			key = key.CreateSubKey("DefaultIcon");
			tipo.Close();
			key.SetValue(null, Application.StartupPath + @"\EyeRoller.exe,0");
			key.Close();
			key = Microsoft.Win32.Registry.ClassesRoot.CreateSubKey("BrinoNor.EyeRoller" + extension + @"\Shell\Open\Command");
			// The open command passes the chosen file, quoted, as the first argument, which the
			// constructor opens as args[0].
			key.SetValue(null, "\"" + Application.StartupPath + @"\EyeRoller.exe"+ "\" \"%1\" \"%*\"" /*parametri aggiuntivi*/);
			key.Close();
			// The extension's default value names the type key written above, linking .jfa files
			// to that icon and command.
			key = Microsoft.Win32.Registry.ClassesRoot.CreateSubKey(extension);
			key.SetValue(null, "BrinoNor.EyeRoller" + extension);
			key.Close();

			// notify Windows that file associations have changed
			CSDLL.SHChangeNotify(0x8000000, 0, IntPtr.Zero, IntPtr.Zero);
		}

		private void menuDown_Click(object sender, EventArgs e)
		{
			Process.Start("http://faces.homepage.example");
		}

		#endregion
	}
}
