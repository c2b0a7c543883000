namespace BridaLio
{
	/// <summary>
	/// Defines a method that clones data.
	/// </summary>
	/// <typeparam name="T">The type ob the object to be cloned.</typeparam>
	public interface ICloneable<T>
	{
		/// <summary>
		/// Returns a new instance with copied values of this.
		/// </summary>
		/// <returns>The clone of this.</returns>
		T Clone();
	}
}
