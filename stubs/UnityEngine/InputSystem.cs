// Plain stand-in for the Unity engine's Input System package, not the package itself: the values that
// PlayerInput sends with its messages, and actions bound to keys as a 3D-vector composite.
using System;
using System.Collections.Generic;

namespace UnityEngine.InputSystem
{
    public enum InputActionType { Value, Button }

    /// <summary>What the host sends with OnMove and OnLook, as PlayerInput would.</summary>
    public class InputValue
    {
        readonly object value;
        public InputValue(object value) { this.value = value; }
        public TValue Get<TValue>() where TValue : struct => (TValue)value;
    }

    public class InputAction
    {
        readonly List<(string part, KeyCode key)> bindings = new List<(string, KeyCode)>();
        Vector3 value;

        public string name { get; }
        public bool enabled { get; private set; }
        public event Action<CallbackContext> performed, canceled;

        public InputAction(string name = null, InputActionType type = InputActionType.Value) { this.name = name; }

        public CompositeSyntax AddCompositeBinding(string composite) => new CompositeSyntax(this);

        public void Enable()
        {
            if (enabled) return;
            enabled = true;
            EngineHost.actions.Add(this);
        }

        /// <summary>Cancels a value still held, as the package does.</summary>
        public void Disable()
        {
            if (!enabled) return;
            enabled = false;
            EngineHost.actions.Remove(this);
            Change(Vector3.zero);
        }

        /// <summary>Read each frame while enabled: performed when the value changes and is not zero, canceled when it returns to zero.</summary>
        internal void Poll()
        {
            var sum = Vector3.zero;
            foreach (var (part, key) in bindings)
                if (Input.GetKey(key)) sum += Direction(part);
            Change(sum.normalized);
        }

        void Change(Vector3 next)
        {
            if (next.Equals(value)) return;
            value = next;
            if (next.Equals(Vector3.zero)) canceled?.Invoke(new CallbackContext(next));
            else performed?.Invoke(new CallbackContext(next));
        }

        static Vector3 Direction(string part) => part.ToLowerInvariant() switch
        {
            "up" => Vector3.up,
            "down" => -1 * Vector3.up,
            "left" => -1 * Vector3.right,
            "right" => Vector3.right,
            "forward" => Vector3.forward,
            "backward" => -1 * Vector3.forward,
            _ => throw new ArgumentException("No 3D-vector part " + part),
        };

        public struct CallbackContext
        {
            readonly object value;
            internal CallbackContext(object value) { this.value = value; }
            public TValue ReadValue<TValue>() where TValue : struct => (TValue)value;
        }

        /// <summary>Parts bound to key paths such as "&lt;Keyboard&gt;/i".</summary>
        public struct CompositeSyntax
        {
            readonly InputAction action;
            internal CompositeSyntax(InputAction action) { this.action = action; }

            public CompositeSyntax With(string name, string binding)
            {
                action.bindings.Add((name, Enum.Parse<KeyCode>(binding.Substring(binding.LastIndexOf('/') + 1), true)));
                return this;
            }
        }
    }
}
