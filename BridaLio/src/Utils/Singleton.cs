namespace BridaLio.Utils
{
    /// <summary>
    /// One lazily created instance of T for the whole program.
    /// </summary>
    public class Singleton<T> where T : class, new()
    {
        private static readonly System.Lazy<T> instance = new System.Lazy<T>(() => new T());

        public static T Instance => instance.Value;
    }
}
