// Stand-in for the Boo and UnityScript runtimes: their late-bound calls, which call the named
// public method of the target with the arguments and hand back its result.
using System;

namespace Boo.Lang.Runtime
{
    public static class RuntimeServices
    {
        public static object Invoke(object target, string name, object[] args) =>
            target.GetType().GetMethod(name).Invoke(target, args);

        public static bool ToBool(object value) => value is bool b ? b : value != null;
    }
}

namespace UnityScript.Lang
{
    public static class UnityRuntimeServices
    {
        public static object Invoke(object target, string name, object[] args, Type scriptBaseType) =>
            Boo.Lang.Runtime.RuntimeServices.Invoke(target, name, args);
    }
}
