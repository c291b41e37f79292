using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace Security.Tests.Net48.UX
{
    /// <summary>
    /// The WinForms tests share the process's forms: they run one at a time.
    /// </summary>
    [CollectionDefinition("WinForms", DisableParallelization = true)]
    public class WinFormsCollection
    {
    }

    /// <summary>
    /// Runs a test body on its own UI thread and, while its forms run, answers them the way a user would:
    /// the answers run in turn on that thread's message loop, each once a form of the wanted type is open.
    /// </summary>
    internal static class WinFormsThread
    {
        public static void Run(Action body, TimeSpan timeout)
        {
            Exception failure = null;
            var thread = new Thread(() =>
            {
                try
                {
                    body();
                }
                catch (Exception e)
                {
                    failure = e;
                }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            if (!thread.Join(timeout))
            {
                foreach (var form in Application.OpenForms.Cast<Form>().ToList())
                {
                    form.BeginInvoke(new Action(form.Close));
                }

                thread.Join(TimeSpan.FromSeconds(10));
                throw new TimeoutException("the forms did not end in time");
            }

            if (failure != null)
            {
                throw new Exception(failure.Message, failure);
            }
        }

        /// <summary>
        /// Once a form of type T is open (checked every 200 ms on the calling UI thread), runs the answer on it.
        /// </summary>
        public static void WhenOpen<T>(Action<T> answer)
            where T : Form
        {
            var timer = new System.Windows.Forms.Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                var form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
                if (form != null)
                {
                    timer.Dispose();
                    answer(form);
                }
            };
            timer.Start();
        }

        public static TControl Find<TControl>(Control parent, string name)
            where TControl : Control
        {
            return (TControl)parent.Controls.Find(name, true).Single();
        }
    }
}
