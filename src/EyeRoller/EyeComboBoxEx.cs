using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

namespace EyeRoller
{
    // A custom ComboBox that let user to view the
    // content of a folder which contains images in a thunbnail style
    // and select one of them.
    public class EyeComboBoxEx : ComboBox 
    {
        private System.ComponentModel.IContainer components = null;

        public EyeComboBoxEx()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
        }

        // Clean up any resources being used.
        protected override void Dispose( bool disposing )
        {
            if (disposing) 
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }


        #region Component Designer generated code
       
        private void InitializeComponent() 
        {
            this.components = new System.ComponentModel.Container();
        }
		
        #endregion
        private string _lastFolder;
        private EyeComboBoxPopup _popup;
    
        // Show the popup with its list of image files.
        protected override void OnDropDown(EventArgs e)
        {
            // A fresh popup is built on each drop-down; _lastFolder carries the folder between
            // openings.
            _popup = new EyeComboBoxPopup();

            // Get the absolute position of this control 
            // because this is necessary for setting popup position.
            // Left and Bottom are parent-relative; the parent turns them into screen coordinates,
            // with every ancestor's offset and the form's border and title bar.
            _popup.Location = this.Parent.PointToScreen(new Point(this.Left, this.Bottom));
            _popup.Occhio            += new PopupOcchio(popup_Occhio);
            _popup.Closing           += new CancelEventHandler(popup_Closing);

            // The first opening shows the Eyes folder beside the program; later ones reuse the
            // text the popup held when it last closed.
            _popup.txtCartella.Text  = _lastFolder == null ?
                                      System.IO.Path.Combine(Application.StartupPath, "Eyes")
                                      : _lastFolder;

            _popup.Show();

            base.OnDropDown(e);            
        }

        private void popup_Occhio(object sender, Anteprima imgOcchio)
        {
            // Only the latest pick is kept, so it is always at index 0.
            this.Items.Clear();
            this.Items.Add(imgOcchio);
            this.SelectedIndex = 0;
            this.OnSelectedIndexChanged(EventArgs.Empty);
        }

        // Custom owner drawing of the combobox (to show the image
        // instead of text).
        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            if (e.Index == -1)
                return;

            // Get image
            Anteprima preview = (Anteprima) Items[e.Index]; 

            if (preview.image == null)
                return;

            // Drawn at its own size from the item's top-left corner, not scaled to the bounds.
            e.Graphics.DrawImage(preview.image,
                e.Bounds.X, e.Bounds.Y,
                preview.image.Width, preview.image.Height);

            base.OnDrawItem(e);
        }
       
        void popup_Closing(object sender, CancelEventArgs e)
        {
            // Runs on every close, so a folder that was typed but never shown is remembered too.
            _lastFolder = _popup.txtCartella.Text;
        }
    }
}
