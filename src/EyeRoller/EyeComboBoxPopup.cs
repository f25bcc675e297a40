using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System.Collections;

namespace EyeRoller
{
    public partial class EyeComboBoxPopup : Form
    {
        private bool m_isShowingDialog;

        // Draw a rectangle around the popup window
        private void EyeComboBoxPopup_Paint(object sender, PaintEventArgs e)
        {
            ControlPaint.DrawBorder3D(e.Graphics, ClientRectangle, Border3DStyle.Raised);
        }
        
        // For some reasons, if user click to open a dialog box 
        // (used to choose a folder), the popup is closed. 
        // To resolve this bug, I have added a variable (that may store that
        // the popup is showing a dialog box) and closed the only in the 
        // case that m_isShowingDialog is false
        private void OnDeactivate(object sender, EventArgs e)
        {
            // Opening the modal folder dialog deactivates the popup; the flag keeps it open
            // underneath.
            if (!m_isShowingDialog)
                Close();
        }

        // When the user click outside the popup, 
        // the popup disappear.
        private void OnLeave(object sender, EventArgs e)
        {
            Close();
        }

        // At the start, draw the list of images.
        private void OnLoad(object sender, EventArgs e)
        {
            txtCartella.ApplicaTasto();
            // The owner sets the text before Show, so Load already sees the folder.
            ShowFolder(txtCartella.Text);
        }

        // Create a picture.
        // Always call imageToPicture before showing 
        // the image, or the images with alpha-channel
        // (for transparency) will appear bad.
        internal static Bitmap imageToPicture(string path)
        {
            // Copying the bitmap lets the using block release the file, which a bitmap loaded from
            // a path keeps locked.
            using (Bitmap img = new Bitmap(path, true))
            {
                return new Bitmap(img);
            }
        }

        private void txtFolder_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Enter)
                return;

            ShowFolder(txtCartella.Text);
        }

        private void btnShow_Click(object sender, EventArgs e)
        {
            ShowFolder(txtCartella.Text);
        }

        private void ShowFolder(string path)
        {
            // Both lists are cleared together so each item's image index matches its ImageList
            // position.
            lstOcchi.Items.Clear();
            ilsOcchi.Images.Clear();

            int Indice = 0;

            // Get all files in that path
            ArrayList arrPath = new ArrayList();
            // Files come grouped by type: PNG, then BMP, then GIF. A missing folder leaves the lists
            // empty.
            if (!Directory.Exists(path))
                return;
            arrPath.AddRange(Directory.GetFiles(path, "*.png"));
            arrPath.AddRange(Directory.GetFiles(path, "*.bmp"));
            arrPath.AddRange(Directory.GetFiles(path, "*.gif"));

            ListViewItem item;

            foreach (string strPath in arrPath)
            {
                item = new ListViewItem(Path.GetFileNameWithoutExtension(strPath), Indice++); // Display only the file name, not the complete path
                item.Tag = strPath;      // The File Name has the full file name and path, pass on Tag Variable
                // The ImageList scales every image to 32x32 pixels.
                ilsOcchi.Images.Add(imageToPicture(strPath));   // Pass the image on the ImageList
                lstOcchi.Items.Add(item);          // Add all the items to the Eye Collection listView
            }
        }

        private void btnSfoglia_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog dialog = new System.Windows.Forms.FolderBrowserDialog();
            dialog.SelectedPath = txtCartella.Text;

            m_isShowingDialog = true;
            try
            {
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    txtCartella.Text = dialog.SelectedPath;
                    ShowFolder(txtCartella.Text);
                }
            }
            finally
            {
                // Cleared after the dialog returns, whatever the result, even when the folder
                // fails to load.
                m_isShowingDialog = false;
                dialog.Dispose();
            }
        }

        private void lstOcchi_MouseMove(object sender, MouseEventArgs e)
        {
            ListView lv = (ListView)sender;

            // Search position
            int px = 75;
            int py = 75;
            int cols = lv.Width / px;
            int rows = lv.Items.Count / cols;

            Console.Write((e.X / px + 1) + "/" + cols + " " + (e.Y / py + 1) + "/" + rows);

            int index = (e.X / px) * (e.Y / py + 1) + (e.Y / py + 1);

            Console.WriteLine(" " + index);
        }

        private void lstOcchi_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A cleared selection raises the event too, with no item to pass on.
            if (Occhio != null && lstOcchi.SelectedItems.Count > 0)
            {
                // The image passed on is the 32x32 ImageList thumbnail at the item's index, not
                // the file at full size.
                Occhio(this, new Anteprima(
                    lstOcchi.SelectedItems[0].Tag.ToString(),
                    ilsOcchi.Images[lstOcchi.SelectedIndices[0]]));
            }

            // Closes after the change whether or not anyone listens.
            Close();
        }

        // Create a picture. While creating, resize the input image.
        internal static Bitmap imageToPicture(string path, Size maxSize)
        {
            using (Bitmap img = new Bitmap(path, true))
            {
                // Create a new bitmap.
                if (img.Width > maxSize.Width || img.Height > maxSize.Height)
                {
                    // Stretched to exactly maxSize even if only one side was too big: 40x100 with
                    // a 64x64 limit becomes 64x64. Smaller images are copied unchanged.
                    Bitmap result = new Bitmap(maxSize.Width, maxSize.Height);

                    Graphics g = Graphics.FromImage(result);

                    // Copy the old image.
                    g.DrawImage(img, 0, 0, maxSize.Width, maxSize.Height);
                    g.Dispose();

                    return result;
                }
                else return new Bitmap(img);
            }
        }

        public event PopupOcchio Occhio;
    }
}
