using System.Reflection;

namespace Security.Tests.Berechtigung
{
    /// <summary>
    /// A collaborator of the permission service that answers only the members a test gives; any other call fails.
    /// </summary>
    public class Fake<T> : DispatchProxy where T : class
    {
        private Dictionary<string, Func<object[], object>> _members;

        public static T Create(params (string Name, Func<object[], object> Call)[] members)
        {
            var proxy = DispatchProxy.Create<T, Fake<T>>();
            ((Fake<T>)(object)proxy)._members = members.ToDictionary(m => m.Name, m => m.Call);
            return proxy;
        }

        protected override object Invoke(MethodInfo targetMethod, object[] args)
        {
            return _members.TryGetValue(targetMethod.Name, out var call)
                ? call(args)
                : throw new NotSupportedException($"{typeof(T).Name}.{targetMethod.Name}");
        }
    }
}
