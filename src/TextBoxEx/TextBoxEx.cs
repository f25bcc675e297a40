using System;
using System.Windows.Forms;

namespace TextBoxEx
{
    /// <summary>
    /// A TextBox whose setters only keep a flag; ApplicaTasto puts the flags to work.
    /// </summary>
    public class TextBoxEx : TextBox
    {
        private bool consentiTrascina;
        private bool soloNumeri;
        private bool selezionaAlFocus;

        // A file dropped on the box from a file manager puts its path in Text.
        public void SetConsentiTrascina(bool valore)
        {
            consentiTrascina = valore;
        }

        // Only digits and control keys are typed.
        public void SetSoloNumeri(bool valore)
        {
            soloNumeri = valore;
        }

        // Entering the box selects all its text.
        public void SetSelezionaAlFocus(bool valore)
        {
            selezionaAlFocus = valore;
        }

        public void ApplicaTasto()
        {
            AllowDrop = consentiTrascina;
            if (consentiTrascina)
            {
                DragEnter += new DragEventHandler(TextBoxEx_DragEnter);
                DragDrop += new DragEventHandler(TextBoxEx_DragDrop);
            }
            if (soloNumeri)
                KeyPress += new KeyPressEventHandler(TextBoxEx_KeyPress);
            if (selezionaAlFocus)
                Enter += new EventHandler(TextBoxEx_Enter);
        }

        private void TextBoxEx_DragEnter(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
                e.Effect = DragDropEffects.Copy;
        }

        private void TextBoxEx_DragDrop(object sender, DragEventArgs e)
        {
            string[] files = (string[])e.Data.GetData(DataFormats.FileDrop);
            if (files != null && files.Length > 0)
                Text = files[0];
        }

        private void TextBoxEx_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!char.IsDigit(e.KeyChar) && !char.IsControl(e.KeyChar))
                e.Handled = true;
        }

        private void TextBoxEx_Enter(object sender, EventArgs e)
        {
            SelectAll();
        }
    }
}
