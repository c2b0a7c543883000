using System;
using System.Linq;
using System.Threading;

namespace BridaLio.Utils
{
    /// <summary>
    /// A read-only view of a SyncValue that forwards its value and change events.
    /// </summary>
    public class ReadOnlySyncValue<T>
    {
        SyncValue<T> parent;

        public T Value => parent.Value;

        public bool IsReadOnly => true;

        public bool SetValue(T newValue) => throw new NotSupportedException("The value is read-only!");

        public ReadOnlySyncValue(SyncValue<T> parent)
        {
            this.parent = parent;
            // The parent's event holds a reference to this view, so the view lives as long as the
            // parent does.
            this.parent.OnChanged += parent_OnChanged;
        }

        private void parent_OnChanged(object sender)
        {
            this.OnChanged?.Invoke(this);
        }


        public event Action<object> OnChanged;

        public static implicit operator T(ReadOnlySyncValue<T> inst) => inst.Value;
        public static bool operator ==(ReadOnlySyncValue<T> a, T b)
        {
            if ((object)a == null)
                return (object)b == null;
            // Equals delegates to the parent's equality.
            return a.Equals(b);
        }
        public static bool operator !=(ReadOnlySyncValue<T> a, T b) => !(a == b);
        public override bool Equals(object obj) => this.parent.Equals(obj);
        public override int GetHashCode() => parent.GetHashCode();
        public override string ToString() => parent.ToString();
    }


    /// <summary>
    /// Thread safe implementation of a class having a single reference to an object. 
    /// Internally using an Interlocked operation for exchanging the reference atomically.
    /// Thus there is no guaranteed order of updates!
    /// </summary>
    /// <typeparam name="T">Type of value hold in reference. Restricted to reference types/classes by impementation of the struct.</typeparam>
    public struct SyncRefValueSlim<T> where T : class
    {
        /// <summary>
        /// Reads and plain set are not atomic exchanges. Only SetValue and SetValueEq use
        /// Interlocked.
        /// </summary>
        private T value;
        public T Value
        {
            get
            {
                return value;
            }
            set
            {
                this.value = value;
            }
        }

        public SyncRefValueSlim(T value) : this()
        {
            this.Value = value;
        }

        /// <summary>
        /// Assigns the given valie to the Value field.
        /// Assignment is done using an atomic cmpheck operation of the new and old reference.
        /// Thus, if the newValue differs from the currently stored one, the Value is updated atomically.
        /// </summary>
        /// <param name="newValue">New value to assign to the Value field.</param>
        /// <returns>True if the value was actually changed, false if the reference was already the same.</returns>
        public bool SetValue(T newValue) => !ReferenceEquals(Interlocked.Exchange(ref value, newValue), newValue);

        /// <summary>
        /// Assigns the given valie to the Value field if its different than the current value.
        /// Assignment is done using an atomic cmpheck operation of the new and old reference.
        /// Thus, if the newValue differs from the currently stored one, the Value is updated atomically.
        /// </summary>
        /// <param name="newValue">New value to assign to the Value field.</param>
        /// <returns>True if the value was actually changed, false if the reference was already the same.</returns>
        public bool SetValueEq(T newValue)
        {
            // The comparison and the exchange are separate steps, so a concurrent write between
            // them can be overwritten.
            if (Object.Equals(value, newValue)) return false;
            Interlocked.Exchange(ref value, newValue);
            return true;
        }

        /// <summary>
        /// Implicit conversion - returning the object stored in the Value field.
        /// </summary>
        /// <param name="inst">SyncRef instance</param>
        public static implicit operator T(SyncRefValueSlim<T> inst) => inst.Value;
        /// <summary>
        /// Implicit conversion - constructing a new instance and assigning it the given input object.
        /// </summary>
        /// <param name="value">Value to be stored in the new SyncRef instance.</param>
        public static implicit operator SyncRefValueSlim<T>(T value) => new SyncRefValueSlim<T> (value);

        /// <summary>
        /// This is a struct, so the operators work on a copy. Interlocked calls on a copy do not
        /// affect the caller's field.
        /// </summary>
        public static bool operator ==(SyncRefValueSlim<T> a, T b) => a.Equals(b);
        public static bool operator !=(SyncRefValueSlim<T> a, T b) => !(a == b);
        public override bool Equals(object obj)
        {
            // Boxing a struct into a new object means this check never succeeds.
            if(ReferenceEquals(this, obj))
            {
                return true;
            }

            return object.Equals(obj, value);
        }
        /// <summary>
        /// Throws if Value is null.
        /// </summary>
        public override int GetHashCode() => Value.GetHashCode();
        public override string ToString() => Value?.ToString();
    }
}
