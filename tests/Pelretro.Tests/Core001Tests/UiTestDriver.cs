using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace Pelretro.Tests.Core001Tests
{
    /// <summary>
    /// Drives modal dialogs: each step waits for an open form that matches, then acts on it on the
    /// form's own thread.
    /// </summary>
    class UiTestDriver
    {
        readonly Queue<Tuple<Func<Form, bool>, Action<Form>>> steps = new Queue<Tuple<Func<Form, bool>, Action<Form>>>();
        public string Error;

        public UiTestDriver Then(Func<Form, bool> match, Action<Form> act)
        {
            steps.Enqueue(Tuple.Create(match, act));
            return this;
        }

        public UiTestDriver Then(string formText, string buttonText)
        {
            return Then(f => f.Text == formText, f => Click(f, buttonText));
        }

        /// <summary>
        /// Polls from a background thread, since a dialog may block the thread that opened it.
        /// </summary>
        public void Start(int timeoutMs = 30000)
        {
            new Thread(() =>
            {
                Stopwatch watch = Stopwatch.StartNew();
                while (steps.Count > 0)
                {
                    Thread.Sleep(300);
                    Form form = Application.OpenForms.Cast<Form>().ToArray().LastOrDefault(f => f.Visible && f.IsHandleCreated && steps.Peek().Item1(f));
                    if (form != null)
                    {
                        Action<Form> act = steps.Dequeue().Item2;
                        form.BeginInvoke(new MethodInvoker(() => { try { act(form); } catch (Exception e) { Error = e.ToString(); form.Close(); } }));
                        watch.Restart();
                    }
                    else if (watch.ElapsedMilliseconds > timeoutMs)
                    {
                        Error = "timeout, open: " + string.Join(", ", Application.OpenForms.Cast<Form>().Select(f => f.GetType().Name + ":" + f.Text));
                        foreach (Form f in Application.OpenForms.Cast<Form>().ToArray()) f.BeginInvoke(new MethodInvoker(f.Close));
                        return;
                    }
                }
            }) { IsBackground = true }.Start();
        }

        public static IEnumerable<Control> All(Control root)
        {
            foreach (Control c in root.Controls)
            {
                yield return c;
                foreach (Control d in All(c)) yield return d;
            }
        }

        public static void Click(Control root, string textOrName)
        {
            Button b = All(root).OfType<Button>().First(c => c.Text == textOrName || c.Name == textOrName);
            b.PerformClick();
        }

        public static string Dump(Control root)
        {
            return string.Join("\n", All(root).Select(c => c.GetType().Name + " name=" + c.Name + " text=" + c.Text));
        }
    }
}
