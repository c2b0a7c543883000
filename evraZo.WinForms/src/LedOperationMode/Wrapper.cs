/*
 * Boxes one value of type T in a class whose Value can be reassigned.
 */
namespace evraZo.WinForms.LedOperationMode
{
    public class Wrapper<T>
    {
        public T Value { get; set; }
        public Wrapper(T val) { Value = val; }

    }
}
