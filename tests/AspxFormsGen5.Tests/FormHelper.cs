using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace AspxFormsGen5.Tests
{
    /// <summary>
    /// Drives the program's forms in tests: calls their private handlers, and answers the
    /// message boxes they open, recording each caption and text.
    /// </summary>
    internal static class FormHelper
    {
        internal static object Call(object target, string method, params object[] args)
        {
            MethodInfo mi = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
            try
            {
                return mi.Invoke(target, args);
            }
            catch (TargetInvocationException ex)
            {
                throw ex.InnerException;
            }
        }

        internal static T Get<T>(object target, string field)
        {
            return (T)target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(target);
        }

        internal static void Click(object form, string handler)
        {
            Call(form, handler, form, EventArgs.Empty);
        }

        /// <summary>
        /// Closes the main window as its Close button does (settings are saved). Its FormClosed
        /// calls Application.Exit, which leaves a quit message that would end the next message
        /// box at once; a short message loop takes it.
        /// </summary>
        internal static void CloseMainWindow(Form form)
        {
            form.Close();
            var context = new ApplicationContext();
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) => context.ExitThread();
            timer.Start();
            Application.Run(context);
            timer.Dispose();
        }

        /// <summary>
        /// Runs the action and answers every message box it shows; returns them as
        /// "caption: text" lines.
        /// </summary>
        internal static List<string> CatchMessages(Action action, DialogResult answer = DialogResult.OK)
        {
            var messages = new List<string>();
            var answered = new HashSet<Form>();
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                foreach (Form f in new List<Form>(EnumerateForms()))
                {
                    if (f.GetType().Name == "MessageBoxForm" && answered.Add(f))
                    {
                        FieldInfo text = f.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                        messages.Add(f.Text + ": " + (text == null ? "" : text.GetValue(f)));
                        f.DialogResult = answer;
                    }
                }
            };
            timer.Start();
            try
            {
                action();
            }
            finally
            {
                timer.Stop();
                timer.Dispose();
            }
            return messages;
        }

        private static IEnumerable<Form> EnumerateForms()
        {
            foreach (Form f in Application.OpenForms)
            {
                yield return f;
            }
        }
    }
}
