using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace ChouJiang.Tests
{
    /// <summary>
    /// Drives the import window as a user does: opens it, clicks its controls and answers its
    /// message boxes.
    /// </summary>
    static class Ui
    {
        const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;

        public static daoRuPeopleInfoForm Open()
        {
            daoRuPeopleInfoForm form = new daoRuPeopleInfoForm();
            form.Show();
            return form;
        }

        public static T Get<T>(object target, string name)
        {
            return (T)target.GetType().GetField(name, Private).GetValue(target);
        }

        public static void Call(object target, string name)
        {
            target.GetType().GetMethod(name, Private).Invoke(target, null);
        }

        /// <summary>Raises a control's protected On... event method, as a click or key does.</summary>
        public static void Raise(Control control, string onEvent, EventArgs e)
        {
            typeof(Control).GetMethod(onEvent, Private).Invoke(control, new object[] { e });
        }

        /// <summary>
        /// Runs the action and answers every message box it shows with the given result; returns
        /// the boxes' texts.
        /// </summary>
        public static List<string> Answer(DialogResult answer, Action action)
        {
            List<string> texts = new List<string>();
            using (Timer timer = new Timer { Interval = 50 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (Form box in Application.OpenForms.Cast<Form>().ToList())
                    {
                        if (box.GetType().Name == "MessageBoxForm" && box.Visible && box.DialogResult == DialogResult.None)
                        {
                            texts.Add((string)box.GetType().GetField("msgbox_text", Private).GetValue(box));
                            box.DialogResult = answer;
                        }
                    }
                };
                timer.Start();
                action();
            }
            return texts;
        }
    }
}
