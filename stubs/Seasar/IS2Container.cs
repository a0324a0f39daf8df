// Stand-in for Seasar.NET's S2Container interface: only the members the program calls.
namespace Seasar.Framework.Container
{
	/// <summary>
	/// A container of components read from a .dicon file.
	/// </summary>
	public interface IS2Container
	{
		/// <summary>
		/// The component registered under a name, or the first one of a type; included containers
		/// are searched after this one.
		/// </summary>
		object GetComponent(object componentKey);

		void Include(IS2Container child);

		/// <summary>
		/// Ends the components made so far and those of the included containers.
		/// </summary>
		void Destroy();
	}
}
