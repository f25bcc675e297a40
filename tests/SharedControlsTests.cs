/*
 * Tests TextBoxEx, LabelTip and fFace's file association by calling each control's protected event
 * handlers through Helpers.Call instead of sending real input. The TextBoxEx tests check that the
 * drag, digits-only and select-on-entry flags take effect only after ApplicaTasto. The LabelTip
 * test checks which help text wins as the mouse and focus move, and the registry test reads back
 * the keys that RegisterAssociation writes.
 */
using System;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace EyeRoller.Tests
{
    public class SharedControlsTests
    {
        // Set up as fCrea sets its file boxes, plus digits only.
        private static TextBoxEx.TextBoxEx Box(bool applied)
        {
            TextBoxEx.TextBoxEx box = new TextBoxEx.TextBoxEx();
            box.SetConsentiTrascina(true);
            box.SetSoloNumeri(true);
            box.SetSelezionaAlFocus(true);
            // When applied is false, the setters have run but ApplicaTasto has not, which
            // TextBoxExFlagsWaitForApplicaTasto relies on.
            if (applied)
                box.ApplicaTasto();
            return box;
        }

        /// <summary>
        /// Returns true when the box accepted the key, meaning its KeyPress handler left Handled
        /// false.
        /// </summary>
        private static bool Typed(TextBoxEx.TextBoxEx box, char key)
        {
            KeyPressEventArgs e = new KeyPressEventArgs(key);
            Helpers.Call(box, "OnKeyPress", e);
            return !e.Handled;
        }

        [Fact]
        public void TextBoxExTakesADroppedFileDigitsOnlyAndSelectsAllOnEntering()
        {
            TextBoxEx.TextBoxEx box = Box(true);
            Assert.True(box.AllowDrop);
            DataObject data = new DataObject(DataFormats.FileDrop, new string[] { "/tmp/face.png", "/tmp/other.png" });
            // The current effect starts as None, so the box's OnDragEnter must set Copy itself for
            // the next assert to pass.
            DragEventArgs drag = new DragEventArgs(data, 0, 0, 0, DragDropEffects.All, DragDropEffects.None);
            Helpers.Call(box, "OnDragEnter", drag);
            Assert.Equal(DragDropEffects.Copy, drag.Effect);
            Helpers.Call(box, "OnDragDrop", drag);
            // Of the two dropped paths, only the first is kept.
            Assert.Equal("/tmp/face.png", box.Text);

            Assert.True(Typed(box, '7'));
            // Backspace passes the digits-only filter, but a letter is rejected.
            Assert.True(Typed(box, '\b'));
            Assert.False(Typed(box, 'a'));

            using (Form form = new Form())
            {
                form.Controls.Add(box);
                form.Show();
                // Clearing the selection first proves that OnEnter selects all the text itself: 13
                // characters for /tmp/face.png.
                box.Select(0, 0);
                Helpers.Call(box, "OnEnter", EventArgs.Empty);
                Assert.Equal(box.Text.Length, box.SelectionLength);
            }
        }

        [Fact]
        public void TextBoxExFlagsWaitForApplicaTasto()
        {
            TextBoxEx.TextBoxEx box = Box(false);
            // Without ApplicaTasto, AllowDrop stays false and a letter is still accepted.
            Assert.False(box.AllowDrop);
            Assert.True(Typed(box, 'a'));
        }

        [Fact]
        public void LabelTipShowsTheHelpUnderTheMouseElseTheFocusedElseTheForms()
        {
            using (Form form = new Form())
            {
                LabelTip tip = new LabelTip();
                Button first = new Button();
                Button second = new Button();
                Button none = new Button();
                form.Controls.AddRange(new Control[] { tip, first, second, none });
                tip.SetHelpString(first, "first help");
                tip.SetHelpString(second, "second help");
                // The empty help string lets the test check that hovering this control leaves the
                // current text unchanged.
                tip.SetHelpString(none, "");
                tip.SetHelpString(form, "form help");
                Assert.Equal("form help", tip.Text);
                Assert.Equal("second help", tip.GetHelpString(second));

                Helpers.Call(first, "OnMouseEnter", EventArgs.Empty);
                Assert.Equal("first help", tip.Text);
                Helpers.Call(first, "OnMouseLeave", EventArgs.Empty);
                Assert.Equal("form help", tip.Text);

                // Focus outranks the form's help, and while second has focus, hovering none or
                // leaving first still shows second's help.
                Helpers.Call(second, "OnGotFocus", EventArgs.Empty);
                Assert.Equal("second help", tip.Text);
                Helpers.Call(none, "OnMouseEnter", EventArgs.Empty);
                Assert.Equal("second help", tip.Text);
                Helpers.Call(first, "OnMouseEnter", EventArgs.Empty);
                Helpers.Call(first, "OnMouseLeave", EventArgs.Empty);
                Assert.Equal("second help", tip.Text);
                // Once focus is lost, the label falls back to the form's help.
                Helpers.Call(second, "OnLostFocus", EventArgs.Empty);
                Assert.Equal("form help", tip.Text);
            }
        }

        [Fact]
        public void RegisterAssociationWritesTheJfaKeys()
        {
            // Writes to the classes root of the machine running the test, then reopens each key
            // and compares its default value, read with a null name.
            fFace.RegisterAssociation();
            using (RegistryKey ext = Registry.ClassesRoot.OpenSubKey(".jfa"))
                Assert.Equal("BrinoNor.EyeRoller.jfa", ext.GetValue(null));
            using (RegistryKey type = Registry.ClassesRoot.OpenSubKey("BrinoNor.EyeRoller.jfa"))
                Assert.Equal("EyeRoller Face", type.GetValue(null));
            // %1 passes the opened file and %* passes all the arguments to the quoted executable.
            using (RegistryKey command = Registry.ClassesRoot.OpenSubKey(@"BrinoNor.EyeRoller.jfa\Shell\Open\Command"))
                Assert.Equal("\"" + Application.StartupPath + "\\EyeRoller.exe\" \"%1\" \"%*\"", command.GetValue(null));
        }
    }
}
