namespace evraZo.WinForms.LedOperationMode.Shared
{
    /// <summary>
    /// One entry of a drop-down list: the text shown (Name, the DisplayMember) and the value behind
    /// it (Value, the ValueMember).
    /// </summary>
    public class ComboboxItem<T>
    {
        public ComboboxItem(string name, T value)
        {
            Name = name;
            Value = value;
        }

        public ComboboxItem(T value, string name) : this(name, value)
        {
        }

        public string Name { get; set; }

        public T Value { get; set; }

        public override string ToString() => Name;
    }

    /// <summary>
    /// A drop-down entry that is read back from SelectedItem.
    /// </summary>
    public class ComboboxItemEx<T> : ComboboxItem<T>
    {
        public ComboboxItemEx(string name, T value) : base(name, value)
        {
        }
    }
}
