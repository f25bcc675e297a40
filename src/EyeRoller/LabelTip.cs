using System;
using System.Collections;
using System.Windows.Forms;

namespace EyeRoller
{
    /// <summary>
    /// A help line: while the mouse is over a control that has help, or that control has the focus,
    /// the label shows its help; otherwise the help string given to the form itself.
    /// </summary>
    public class LabelTip : Label
    {
        private Hashtable helpStrings = new Hashtable();
        private Control focused;

        public void SetHelpString(Control control, string text)
        {
            // The form's own string is the fallback, shown from the start.
            if (control is Form)
                Text = text;
            else if (!helpStrings.ContainsKey(control))
            {
                control.MouseEnter += new EventHandler(control_MouseEnter);
                control.MouseLeave += new EventHandler(control_MouseLeave);
                control.GotFocus += new EventHandler(control_GotFocus);
                control.LostFocus += new EventHandler(control_LostFocus);
            }
            helpStrings[control] = text;
        }

        public string GetHelpString(Control control)
        {
            return (string)helpStrings[control];
        }

        private void control_MouseEnter(object sender, EventArgs e)
        {
            Mostra((Control)sender);
        }

        private void control_MouseLeave(object sender, EventArgs e)
        {
            Mostra(null);
        }

        private void control_GotFocus(object sender, EventArgs e)
        {
            focused = (Control)sender;
            Mostra(focused);
        }

        private void control_LostFocus(object sender, EventArgs e)
        {
            if (focused == sender)
                focused = null;
            Mostra(null);
        }

        // The help of the control under the mouse, else of the focused control, else the form's.
        private void Mostra(Control control)
        {
            Text = Aiuto(control) ?? Aiuto(focused) ?? GetHelpString(FindForm());
        }

        private string Aiuto(Control control)
        {
            string text = control == null ? null : GetHelpString(control);
            return text == null || text.Length == 0 ? null : text;
        }
    }
}
