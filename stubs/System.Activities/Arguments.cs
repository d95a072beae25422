// Plain stand-in of the workflow runtime's arguments, not the runtime: an InArgument holds the
// value it was given, an OutArgument stores what the activity sets into the running context.
namespace System.Activities
{
    public abstract class Argument
    {
        internal object Value { get; set; }

        internal bool HasValue { get; set; }

        public object Get(ActivityContext context)
        {
            return context.Values.TryGetValue(this, out var value) ? value : this.Value;
        }

        public void Set(ActivityContext context, object value)
        {
            context.Values[this] = value;
        }
    }

    public sealed class InArgument<T> : Argument
    {
        public InArgument()
        {
        }

        public InArgument(T value)
        {
            this.Value = value;
            this.HasValue = true;
        }

        public static implicit operator InArgument<T>(T value)
        {
            return new InArgument<T>(value);
        }

        public new T Get(ActivityContext context)
        {
            var value = base.Get(context);
            return value == null ? default(T) : (T)value;
        }
    }

    public sealed class OutArgument<T> : Argument
    {
        /// <summary>
        /// An output the activity never sets reads as default(T).
        /// </summary>
        public OutArgument()
        {
            this.Value = default(T);
        }

        public void Set(ActivityContext context, T value)
        {
            base.Set(context, value);
        }
    }

    [AttributeUsage(AttributeTargets.Property)]
    public sealed class RequiredArgumentAttribute : Attribute
    {
    }
}
