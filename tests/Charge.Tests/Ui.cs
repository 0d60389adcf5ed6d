using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace Charge.Tests
{
    /// <summary>
    /// Answers the modal dialogs that a handler opens, as a user would: a DialogResult for a
    /// message box or dialog, a path for a file dialog, or an action on the form. Returns the text
    /// of each dialog (a message box's message, else the form's title) in the order they opened.
    /// </summary>
    static class Ui
    {
        public static List<string> Do(Action action, params object[] answers)
        {
            List<string> seen = new List<string>();
            Queue<object> queue = new Queue<object>(answers);
            HashSet<Form> done = new HashSet<Form>();
            Timer timer = new Timer();
            timer.Interval = 50;
            timer.Tick += delegate
            {
                List<Form> forms = new List<Form>();
                foreach (Form f in Application.OpenForms) forms.Add(f);
                foreach (Form f in forms)
                {
                    if (!f.Modal || !f.Visible || done.Contains(f)) continue;
                    done.Add(f);
                    object answer = queue.Count > 0 ? queue.Dequeue() : DialogResult.OK;
                    seen.Add(Text(f));
                    if (answer is string)
                    {
                        FileName(f, (string)answer);
                    }
                    else if (answer is Action<Form>)
                    {
                        ((Action<Form>)answer)(f);
                    }
                    else
                    {
                        f.DialogResult = (DialogResult)answer;
                    }
                }
            };
            timer.Start();
            try { action(); }
            finally { timer.Stop(); timer.Dispose(); }
            return seen;
        }

        static string Text(Form f)
        {
            FieldInfo field = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
            return field != null ? (string)field.GetValue(f) : f.Text;
        }

        /// <summary>
        /// Mono's file dialog: the path goes into the box beside 'File name:', then Save or Open.
        /// </summary>
        static void FileName(Control dialog, string path)
        {
            List<Control> all = new List<Control>();
            Walk(dialog, all);
            Control label = all.Find(c => c is Label && c.Text == "File name:");
            Control box = all.Find(c => c.GetType() == typeof(ComboBox) && Math.Abs(c.Top - label.Top) < 10);
            box.Text = path;
            ((Button)all.Find(c => c is Button && (c.Text == "Save" || c.Text == "Open"))).PerformClick();
        }

        static void Walk(Control parent, List<Control> all)
        {
            foreach (Control c in parent.Controls)
            {
                all.Add(c);
                Walk(c, all);
            }
        }

        public static void Click(object form, string handler)
        {
            form.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public)
                .Invoke(form, new object[] { null, EventArgs.Empty });
        }

        public static T Get<T>(object form, string field)
        {
            return (T)form.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public).GetValue(form);
        }

        /// <summary>
        /// Sets the date picker that the window put into its tool strip at index.
        /// </summary>
        public static void Date(Form form, int index, DateTime date)
        {
            ((DateTimePicker)((ToolStripControlHost)Get<ToolStrip>(form, "toolStrip1").Items[index]).Control).Value = date;
        }

        public static void Set(object form, string field, string text)
        {
            Get<Control>(form, field).Text = text;
        }

        /// <summary>
        /// Empties each field in turn, the others holding their values, and checks the handler's
        /// message for it.
        /// </summary>
        public static void EachEmpty(object form, string handler, string[] fields, string[] values, string[] messages)
        {
            for (int i = 0; i < fields.Length; i++)
            {
                for (int j = 0; j < fields.Length; j++) Set(form, fields[j], j == i ? "" : values[j]);
                Assert.Equal(new[] { messages[i] }, Do(() => Click(form, handler)));
            }
        }
    }
}
