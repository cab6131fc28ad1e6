using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AnalizaSprzedazy;

namespace Tests
{
    /// <summary>
    /// Drives Form1 as a user does: starts it with its command line, clicks its controls and
    /// menus, and answers the windows it opens (message boxes, dialogs), keeping their texts.
    /// </summary>
    class Okno : IDisposable
    {
        public readonly Form1 Form;
        /// <summary>
        /// Title and text of each window that was answered, in order.
        /// </summary>
        public readonly List<string> Okna = new List<string>();
        /// <summary>
        /// Answers a window by its type name; by default it is closed with its cancel button.
        /// </summary>
        public Func<Form, bool> Odpowiedz = f => false;
        readonly Timer zegar = new Timer { Interval = 100 };
        readonly Dictionary<Form, DateTime> widziane = new Dictionary<Form, DateTime>();
        static Exception bladProgramu;

        static Okno()
        {
            // An exception thrown while a window handles a message shows Mono's exception dialog,
            // and a user goes on with its Continue; with no desktop session Mono ends the
            // application instead. The tests go on too: libgdiplus now and then fails a paint of
            // Mono's own controls, but an exception thrown in the program's code fails the test.
            Application.ThreadException += (s, e) =>
            {
                Console.WriteLine(e.Exception);
                if (e.Exception.StackTrace?.Contains("AnalizaSprzedazy.") == true) bladProgramu = e.Exception;
            };
        }

        public Okno(params string[] args)
        {
            Form = new Form1(args);
            zegar.Tick += (s, e) => odpowiadaj();
            zegar.Start();
            Form.Show();
            Czekaj(() => false, 500);
        }

        void odpowiadaj()
        {
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
            {
                if (f == Form || f is Splash || !f.Visible || f.InvokeRequired) continue;
                // A window is answered once it has had time to show its content.
                if (!widziane.ContainsKey(f)) widziane[f] = DateTime.Now;
                if ((DateTime.Now - widziane[f]).TotalMilliseconds < 400) continue;
                // Mono's message box draws its text, which it keeps in a field of its own.
                string tekst = f.Text + ": " + string.Join(" ", Wszystkie<Control>(f).Where(c => c is Label || c is TextBoxBase).Select(c => c.Text)
                    .Concat(Wszystkie<DataGridView>(f).SelectMany(g => g.Rows.Cast<DataGridViewRow>().SelectMany(r => r.Cells.Cast<DataGridViewCell>().Select(c => "" + c.Value))))
                    .Concat(f.GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly)
                        .Where(p => p.FieldType == typeof(string)).Select(p => (string)p.GetValue(f))));
                if (Odpowiedz(f)) { Okna.Add(tekst); continue; }
                Okna.Add(tekst);
                f.DialogResult = DialogResult.Cancel;
                f.Close();
            }
        }

        public static IEnumerable<T> Wszystkie<T>(Control c) where T : Control
        {
            foreach (Control d in c.Controls)
            {
                if (d is T t) yield return t;
                foreach (T e in Wszystkie<T>(d)) yield return e;
            }
        }

        public T Pole<T>(string nazwa)
        {
            return (T)typeof(Form1).GetField(nazwa, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static).GetValue(Form);
        }

        public void Ustaw(string nazwa, object wartosc)
        {
            typeof(Form1).GetField(nazwa, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(Form, wartosc);
        }

        /// <summary>
        /// Clicks a button or a menu item by its field name, then lets the program work.
        /// </summary>
        public void Kliknij(string nazwa)
        {
            object o = Pole<object>(nazwa);
            if (o is ToolStripItem t) t.PerformClick();
            else ((Button)o).PerformClick();
            Czekaj(() => false, 600);
        }

        public void Czekaj(Func<bool> warunek, int ms = 20000)
        {
            Stopwatch sw = Stopwatch.StartNew();
            while (!warunek() && sw.ElapsedMilliseconds < ms)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
        }

        public void Dispose()
        {
            zegar.Stop();
            Pole<System.IO.FileSystemWatcher>("fileWatcher").Dispose();
            // Dialogs the program shows and drops are left to the finalizer, which on Mono takes
            // them out of their owner from the finalizer thread: they are disposed here.
            foreach (Form f in widziane.Keys)
                if (!f.IsDisposed) f.Dispose();
            Form.Close();
            Form.Dispose();
            Exception blad = bladProgramu;
            bladProgramu = null;
            if (blad != null) throw new Exception("The program failed in a window's message", blad);
        }
    }
}
