using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

namespace EyeRoller
{
    // The popup shown when the user choose the EyeComboBoxEx
    // combobox. It contains a popup with list of images.

    public partial class EyeComboBoxPopup : Form
    {
        public EyeComboBoxPopup()
        {
            // Deactivate closes the popup unless this is true.
            m_isShowingDialog = false; 
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region C# Managed code
        internal System.Windows.Forms.ListView lstOcchi;
        internal System.Windows.Forms.ImageList ilsOcchi;
        internal TextBoxEx.TextBoxEx txtCartella;
        private System.Windows.Forms.Button btnShow;
        private System.Windows.Forms.Button btnSfoglia;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Borderless, off the taskbar and placed manually so the form acts as a drop-down; Load,
        /// Leave and Deactivate decide when it shows and closes.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lstOcchi = new System.Windows.Forms.ListView();
            this.ilsOcchi = new System.Windows.Forms.ImageList(this.components);
            this.txtCartella = new TextBoxEx.TextBoxEx();
            this.btnShow = new System.Windows.Forms.Button();
            this.btnSfoglia = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lstOcchi
            // 
            this.lstOcchi.LargeImageList = this.ilsOcchi;
            this.lstOcchi.Location = new System.Drawing.Point(0, 32);
            this.lstOcchi.MultiSelect = false;
            this.lstOcchi.Name = "lstOcchi";
            this.lstOcchi.Size = new System.Drawing.Size(292, 224);
            this.lstOcchi.TabIndex = 0;
            this.lstOcchi.MouseMove += new System.Windows.Forms.MouseEventHandler(this.lstOcchi_MouseMove);
            this.lstOcchi.SelectedIndexChanged += new System.EventHandler(this.lstOcchi_SelectedIndexChanged);
            // 
            // ilsOcchi
            // 
            this.ilsOcchi.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.ilsOcchi.ImageSize = new System.Drawing.Size(32, 32);
            this.ilsOcchi.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // txtCartella
            // 
            this.txtCartella.SetConsentiTrascina(true);
            this.txtCartella.SetSoloNumeri(false);
            this.txtCartella.SetSelezionaAlFocus(true);
            this.txtCartella.Location = new System.Drawing.Point(4, 8);
            this.txtCartella.Name = "txtCartella";
            this.txtCartella.Size = new System.Drawing.Size(228, 20);
            this.txtCartella.TabIndex = 2;
            this.txtCartella.Text = "";
            this.txtCartella.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtFolder_KeyDown);
            // 
            // btnShow
            // 
            this.btnShow.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnShow.Location = new System.Drawing.Point(236, 8);
            this.btnShow.Name = "btnShow";
            this.btnShow.Size = new System.Drawing.Size(24, 23);
            this.btnShow.TabIndex = 3;
            this.btnShow.Text = "\\/";
            this.btnShow.Click += new System.EventHandler(this.btnShow_Click);
            // 
            // btnSfoglia
            // 
            this.btnSfoglia.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnSfoglia.Location = new System.Drawing.Point(264, 8);
            this.btnSfoglia.Name = "btnSfoglia";
            this.btnSfoglia.Size = new System.Drawing.Size(24, 23);
            this.btnSfoglia.TabIndex = 4;
            this.btnSfoglia.Text = "...";
            this.btnSfoglia.Click += new System.EventHandler(this.btnSfoglia_Click);
            // 
            // EyeComboBoxPopup
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(292, 256);
            this.ControlBox = false;
            this.Controls.Add(this.btnSfoglia);
            this.Controls.Add(this.btnShow);
            this.Controls.Add(this.txtCartella);
            this.Controls.Add(this.lstOcchi);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.Name = "EyeComboBoxPopup";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "ComboPopup";
            this.Load += new System.EventHandler(this.OnLoad);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.EyeComboBoxPopup_Paint);
            this.Leave += new System.EventHandler(this.OnLeave);
            this.Deactivate += new System.EventHandler(this.OnDeactivate);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
