/*
 * Uses reflection to call methods and create instances regardless of access level.
 */
using System.Reflection;

namespace Tests
{
    /// <summary>Calls a member of a program's own class, whatever its access.</summary>
    static class Members
    {
        public static object Call(object target, string name, params object[] args)
        {
            try
            {
                // The overload is chosen by each argument's runtime type, so a null argument
                // throws here.
                return target.GetType().GetMethod(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static, null, System.Array.ConvertAll(args, a => a.GetType()), null).Invoke(target, args);
            }
            catch (TargetInvocationException ex)
            {
                // Unwraps reflection's wrapper so callers see the invoked method's own exception.
                throw ex.InnerException;
            }
        }

        public static object Create(string typeName, string assembly)
        {
            // Throws if the type isn't found, and allows a non-public parameterless constructor.
            return System.Activator.CreateInstance(System.Type.GetType(typeName + ", " + assembly, true), true);
        }
    }
}
