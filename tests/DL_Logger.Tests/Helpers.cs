using System.Reflection;

namespace DL_Logger.Tests
{
    static class Helpers
    {
        // The forms keep most of their controls private; tests read them as the user sees them.
        public static T Field<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o);
        }
    }
}
