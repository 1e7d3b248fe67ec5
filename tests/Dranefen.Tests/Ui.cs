using System;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace Dranefen.Tests
{
    /// <summary>What the window tests share: finding and clicking controls, answering message boxes, pumping the
    /// window messages, and reaching non-public members. The test files take it in with <c>using static Dranefen.Tests.Ui;</c>.</summary>
    internal static class Ui
    {
        const BindingFlags NonPublicInstance = BindingFlags.NonPublic | BindingFlags.Instance;

        /// <summary>The first control of that name under the parent, at any depth.</summary>
        public static Control Find(Control parent, string name)
        {
            return parent.Controls.Find(name, true).First();
        }

        /// <summary>Clicks the button of that name under the parent.</summary>
        public static void Click(Control parent, string name)
        {
            ((IButtonControl)Find(parent, name)).PerformClick();
        }

        /// <summary>The visible open form of that type name, or null.</summary>
        public static Form Open(string typeName)
        {
            return Application.OpenForms.Cast<Form>().FirstOrDefault(form => form.Visible && form.GetType().Name == typeName);
        }

        /// <summary>Answers the open message box with the button, after handing its text to read; false while no box is open.</summary>
        public static bool Answer(string button, Action<string> read = null)
        {
            Form box = Open("MessageBoxForm");
            if (box == null)
                return false;
            if (read != null)
                read(Find(box, "labelText").Text);
            Click(box, button);
            return true;
        }

        /// <summary>Sets the check box of that name (the skinned ones have their own Checked) when there is one. Gives false,
        /// so that a dialog answer made of it leaves the box to be closed.</summary>
        public static bool Check(Control parent, string name, bool value)
        {
            Control check = parent.Controls.Find(name, true).FirstOrDefault();
            if (check != null)
                check.GetType().GetProperty("Checked").SetValue(check, value);
            return false;
        }

        /// <summary>Pumps the window messages until the condition holds, and asserts that it does within 20 s.</summary>
        public static void Pump(Func<bool> until)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!until() && watch.ElapsedMilliseconds < 20000)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            Assert.True(until());
        }

        /// <summary>Pumps the window messages for that long.</summary>
        public static void Pump(int milliseconds)
        {
            Stopwatch watch = Stopwatch.StartNew();
            Pump(() => watch.ElapsedMilliseconds > milliseconds);
        }

        /// <summary>The value of the owner's non-public field.</summary>
        public static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, NonPublicInstance).GetValue(owner);
        }

        /// <summary>Calls the owner's non-public method (of the overloads, the one taking the arguments' types); an exception
        /// it throws comes out as it is.</summary>
        public static void Call(object owner, string method, params object[] arguments)
        {
            MethodInfo found;
            try { found = owner.GetType().GetMethod(method, NonPublicInstance); }
            catch (AmbiguousMatchException) { found = owner.GetType().GetMethod(method, NonPublicInstance, null, arguments.Select(a => a.GetType()).ToArray(), null); }
            try { found.Invoke(owner, arguments); }
            catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
        }
    }
}
