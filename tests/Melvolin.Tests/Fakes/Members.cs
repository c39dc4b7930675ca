using System;
using System.Reflection;

namespace Melvolin.Tests.Fakes
{
    /// <summary>Reaches the program's own fields and event handlers, where a test has no other way in.</summary>
    public static class Members
    {
        /// <summary>Runs a form's or control's own event handler.</summary>
        public static void Click(object target, string handler, object sender = null)
        {
            target.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(target, new[] { sender, EventArgs.Empty });
        }

        public static T Field<T>(object target, string name) =>
            (T)target.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public).GetValue(target);
    }
}
