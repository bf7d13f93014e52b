// Plain stand-in for Unity Visual Scripting, which cannot run here.
using System;
using System.Collections.Generic;

namespace Unity.VisualScripting
{
    public abstract class Unit
    {
        public void Define()
        {
            Definition();
        }

        protected abstract void Definition();

        protected ValueInput ValueInput<T>(string key, T @default = default)
        {
            return new ValueInput { value = @default };
        }

        protected ValueOutput ValueOutput<T>(string key, Func<Flow, T> getValue)
        {
            return new ValueOutput { getValue = flow => getValue(flow) };
        }

        protected ControlInput ControlInput(string key, Func<Flow, ControlOutput> action)
        {
            return new ControlInput { action = action };
        }

        protected ControlOutput ControlOutput(string key)
        {
            return new ControlOutput();
        }

        protected void Succession(ControlInput source, ControlOutput destination)
        {
        }
    }

    public class ValueInput
    {
        internal object value;

        public void SetDefaultValue(object value)
        {
            this.value = value;
        }
    }

    public class ValueOutput
    {
        internal Func<Flow, object> getValue;
    }

    public class ControlInput
    {
        internal Func<Flow, ControlOutput> action;
    }

    public class ControlOutput;

    public class Flow
    {
        public ControlOutput Invoke(ControlInput input)
        {
            // This runs the node's action and returns its output without going further, where
            // Unity's Flow would go on to whatever that output connects to.
            return input.action(this);
        }

        public T GetValue<T>(ValueInput input)
        {
            // This returns only the default set on the port, where Unity takes the value from a
            // connected output first.
            return (T)input.value;
        }

        public T GetValue<T>(ValueOutput output)
        {
            return (T)output.getValue(this);
        }
    }

    public static class EventBus
    {
        static readonly Dictionary<string, Delegate> handlers = new();

        public static void Register<T>(string name, Action<T> onEvent)
        {
            handlers[name] = Delegate.Combine(handlers.GetValueOrDefault(name), onEvent);
        }

        public static void Unregister(string name, Delegate handler)
        {
            handlers[name] = Delegate.Remove(handlers[name], handler);
        }

        public static void Trigger<T>(string name, T args)
        {
            (handlers.GetValueOrDefault(name) as Action<T>)?.Invoke(args);
        }
    }

    public class UnitTitle(string title) : Attribute;

    public class UnitCategory(string category) : Attribute;

    public class DoNotSerialize : Attribute;

    public class PortLabelHidden : Attribute;
}
