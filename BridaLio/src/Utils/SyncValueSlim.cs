using System.Collections.Generic;

namespace BridaLio.Utils
{
    /// <summary>
    /// A single value of any type, like SyncRefValueSlim but for value types too.
    /// SetValue reports whether the stored value changed (compared by the default equality).
    /// </summary>
    public struct SyncValueSlim<T>
    {
        private T value;
        public T Value
        {
            get { return value; }
            set { this.value = value; }
        }

        public SyncValueSlim(T value) : this()
        {
            this.value = value;
        }

        /// <summary>
        /// Stores the new value.
        /// </summary>
        /// <returns>True if the value differs from the one stored before.</returns>
        public bool SetValue(T newValue)
        {
            bool changed = !EqualityComparer<T>.Default.Equals(value, newValue);
            value = newValue;
            return changed;
        }

        /// <summary>
        /// Stores the new value only if it differs from the current one.
        /// </summary>
        /// <returns>True if the value was changed.</returns>
        public bool SetValueEq(T newValue)
        {
            if (EqualityComparer<T>.Default.Equals(value, newValue)) return false;
            value = newValue;
            return true;
        }

        public static implicit operator T(SyncValueSlim<T> inst) => inst.Value;
        public static implicit operator SyncValueSlim<T>(T value) => new SyncValueSlim<T>(value);

        public static bool operator ==(SyncValueSlim<T> a, T b) => EqualityComparer<T>.Default.Equals(a.value, b);
        public static bool operator !=(SyncValueSlim<T> a, T b) => !(a == b);
        public override bool Equals(object obj) => obj is SyncValueSlim<T> other ? EqualityComparer<T>.Default.Equals(value, other.value) : Equals(value, obj);
        public override int GetHashCode() => value == null ? 0 : value.GetHashCode();
        public override string ToString() => value?.ToString();
    }

    /// <summary>
    /// A value shared between threads; every change raises OnChanged.
    /// </summary>
    public class SyncValue<T>
    {
        private readonly object syncRoot = new object();
        private T value;

        public SyncValue() { }
        public SyncValue(T value) { this.value = value; }

        public T Value
        {
            get { lock (syncRoot) return value; }
            set { SetValue(value); }
        }

        /// <summary>
        /// Stores the new value and raises OnChanged when it differs from the old one.
        /// </summary>
        /// <returns>True if the value was changed.</returns>
        public bool SetValue(T newValue)
        {
            lock (syncRoot)
            {
                if (EqualityComparer<T>.Default.Equals(value, newValue)) return false;
                value = newValue;
            }
            OnChanged?.Invoke(this);
            return true;
        }

        public event System.Action<object> OnChanged;

        public static implicit operator T(SyncValue<T> inst) => inst.Value;
        public override bool Equals(object obj) => ReferenceEquals(this, obj) || Equals(Value, obj);
        public override int GetHashCode() => Value == null ? 0 : Value.GetHashCode();
        public override string ToString() => Value?.ToString();
    }
}
