// Stand-in for PostSharp (not served here): only the aspect types and members that this code
// base uses. The weaving is handed to AspectInjector: every aspect attribute derives from
// MethodLevelAspect, whose [Injection] makes AspectRunner wrap each method the attribute (or an
// attribute on its class) is placed on.
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Reflection;
using AspectInjector.Broker;

namespace PostSharp
{
    public sealed class MessageLocation
    {
        public static readonly MessageLocation Unknown = new MessageLocation();
    }
}

namespace PostSharp.Extensibility
{
    public enum SeverityType { Error }

    public static class Message
    {
        public static void Write(MessageLocation location, SeverityType severity, string messageId, string messageFormat, params object[] arguments)
        {
            Console.Error.WriteLine(severity + " " + messageId + ": " + string.Format(messageFormat, arguments));
        }
    }
}

namespace PostSharp.Aspects.Dependencies
{
    /// <summary>Only here so that the namespace, which a using names, exists.</summary>
    internal static class NamespaceMarker
    {
    }
}

namespace PostSharp.Aspects
{
    public enum FlowBehavior { Default, RethrowException }

    public sealed class Arguments
    {
        private readonly object[] values;
        internal Arguments(object[] values) { this.values = values; }
        public int Count { get { return values.Length; } }
        public object this[int index] { get { return values[index]; } }
    }

    public class MethodExecutionArgs
    {
        internal MethodExecutionArgs(MethodBase method, Arguments arguments)
        {
            Method = method;
            Arguments = arguments;
        }
        public MethodBase Method { get; private set; }
        public Arguments Arguments { get; private set; }
        public Exception Exception { get; set; }
        public FlowBehavior FlowBehavior { get; set; }
    }

    [Serializable]
    [Injection(typeof(AspectRunner), Inherited = true)]
    public abstract class MethodLevelAspect : Attribute
    {
        /// <summary>Asked once per method before the aspect first runs; false keeps the aspect off it.</summary>
        public virtual bool CompileTimeValidate(MethodBase method) { return true; }
    }

    [Serializable]
    public abstract class OnMethodBoundaryAspect : MethodLevelAspect
    {
        public virtual void OnEntry(MethodExecutionArgs args) { }
    }

    [Serializable]
    public abstract class OnExceptionAspect : MethodLevelAspect
    {
        public virtual void OnException(MethodExecutionArgs args) { }
    }

    /// <summary>
    /// Runs the aspects of a woven method: OnEntry of each boundary aspect, then the body; an
    /// exception from either goes to OnException of each exception aspect and is rethrown unless
    /// an aspect throws its own.
    /// </summary>
    [Aspect(Scope.Global)]
    public sealed class AspectRunner
    {
        private static readonly ConcurrentDictionary<Tuple<MethodBase, Type>, bool> Validated = new ConcurrentDictionary<Tuple<MethodBase, Type>, bool>();

        [Advice(Kind.Around, Targets = Target.Method)]
        public object Around([Argument(Source.Target)] Func<object[], object> target,
                             [Argument(Source.Arguments)] object[] arguments,
                             [Argument(Source.Metadata)] MethodBase method,
                             [Argument(Source.Triggers)] Attribute[] triggers)
        {
            var aspects = triggers.OfType<MethodLevelAspect>()
                .Where(a => Validated.GetOrAdd(Tuple.Create(method, a.GetType()), k => a.CompileTimeValidate(method)))
                .ToArray();
            var args = new MethodExecutionArgs(method, new Arguments(arguments));
            try
            {
                foreach (var aspect in aspects.OfType<OnMethodBoundaryAspect>())
                    aspect.OnEntry(args);
                return target(arguments);
            }
            catch (Exception ex)
            {
                args.Exception = ex;
                foreach (var aspect in aspects.OfType<OnExceptionAspect>())
                    aspect.OnException(args);
                throw;
            }
        }
    }
}
