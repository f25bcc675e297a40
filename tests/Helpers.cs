/*
 * Helpers for the form tests. Reflection reaches private fields, methods and click handlers.
 * Messages records and closes any message box an action shows. The builders make pictures, masks,
 * zones and a .jfa file, and two zip helpers remove an entry from a copy or read an entry back as
 * a bitmap.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ICSharpCode.SharpZipLib.Zip;
using Xunit;

// The forms share one display and the registry; run the tests one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace EyeRoller.Tests
{
    internal static class Helpers
    {
        /// <summary>
        /// Covers public and non-public, instance and static members, so private fields and
        /// handlers are found.
        /// </summary>
        private const BindingFlags All = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;

        internal static T Get<T>(object o, string field)
        {
            return (T)o.GetType().GetField(field, All).GetValue(o);
        }

        internal static object Call(object o, string method, params object[] args)
        {
            // The runtime type of each argument picks the overload, so every argument must be
            // non-null; Call(f, "X", 3) looks for X(int).
            return o.GetType().GetMethod(method, All, null, args.Select(a => a.GetType()).ToArray(), null).Invoke(o, args);
        }

        // Runs the handler as a click would, with the sender and EventArgs it gets.
        internal static void Click(object form, string handler)
        {
            form.GetType().GetMethod(handler, All).Invoke(form, new object[] { form, EventArgs.Empty });
        }

        // The texts of the message boxes that action showed; each is answered as soon as it is up.
        internal static List<string> Messages(Action action)
        {
            List<string> texts = new List<string>();
            // A Windows Forms timer ticks through the message loop, and a modal box runs one, so
            // ticks arrive while action is blocked on a box.
            Timer timer = new Timer();
            timer.Interval = 100;
            timer.Tick += delegate
            {
                // ToArray takes a snapshot first, because closing a box changes
                // Application.OpenForms during the loop.
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToArray())
                {
                    texts.Add(Get<string>(box, "msgbox_text"));
                    box.Close();
                }
            };
            timer.Start();
            try
            {
                action();
            }
            finally
            {
                // Disposing stops the timer, so it cannot close boxes in later tests.
                timer.Dispose();
            }
            return texts;
        }

        internal static string Text(string key)
        {
            return new BrinoNor.Transl().GetString(key);
        }

        internal static string TempDir()
        {
            // The "N" format gives 32 hex digits with no dashes; each call makes a new empty
            // directory.
            string dir = Path.Combine(Path.GetTempPath(), "eyeroller-tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        // The eye holes of the test face: 100x60, two ellipses.
        internal static readonly Rectangle Hole1 = new Rectangle(10, 10, 30, 20);
        internal static readonly Rectangle Hole2 = new Rectangle(60, 10, 30, 20);

        internal static Bitmap Picture(Color colour, int width, int height)
        {
            // The ARGB format keeps an alpha channel, which the holes in Mask need.
            Bitmap b = new Bitmap(width, height, PixelFormat.Format32bppArgb);
            using (Graphics g = Graphics.FromImage(b))
            {
                g.Clear(colour);
            }
            return b;
        }

        // A mask of the test face: opaque, with the two holes fully transparent when holes is true.
        internal static Bitmap Mask(bool holes)
        {
            Bitmap mask = Picture(Color.Tan, 100, 60);
            if (holes)
            {
                using (Graphics g = Graphics.FromImage(mask))
                {
                    // SourceCopy writes the transparent brush's pixels as they are; ordinary
                    // blending with alpha 0 would leave the mask unchanged.
                    g.CompositingMode = CompositingMode.SourceCopy;
                    g.FillEllipse(Brushes.Transparent, Hole1);
                    g.FillEllipse(Brushes.Transparent, Hole2);
                }
            }
            return mask;
        }

        internal static GraphicsPath Zone(Rectangle r)
        {
            GraphicsPath path = new GraphicsPath();
            path.AddRectangle(r);
            return path;
        }

        // A .jfa written by the program's writer with rectangular zones on the two holes.
        internal static string Face(string dir)
        {
            string file = Path.Combine(dir, "test.jfa");
            fCrea.SalvaFaccia(file, Picture(Color.Tan, 100, 60), Mask(true), Picture(Color.Black, 8, 8), Zone(Hole1), Zone(Hole2));
            return file;
        }

        internal static string Without(string file, string entry)
        {
            string copy = Path.Combine(Path.GetDirectoryName(file), "without-" + entry + ".jfa");
            // File.Copy throws if the copy exists, so each entry can be removed only once per
            // directory.
            File.Copy(file, copy);
            using (ZipFile zip = new ZipFile(copy))
            {
                // Deleting inside BeginUpdate and CommitUpdate rewrites the copied archive without
                // that entry.
                zip.BeginUpdate();
                zip.Delete(entry);
                zip.CommitUpdate();
            }
            return copy;
        }

        internal static Bitmap Entry(string file, string entry)
        {
            using (ZipFile zip = new ZipFile(file))
            using (Stream s = zip.GetInputStream(zip.GetEntry(entry)))
            {
                // GDI+ needs a bitmap's stream for the bitmap's lifetime, so the entry is copied
                // into a MemoryStream that stays open after the zip closes.
                MemoryStream m = new MemoryStream();
                s.CopyTo(m);
                return new Bitmap(m);
            }
        }
    }
}
