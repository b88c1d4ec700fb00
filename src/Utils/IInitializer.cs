/*
 * Declares a read-only Done flag telling whether initialization has finished.
 */
namespace Utils
{
	public interface IInitializer
	{
		bool Done { get; }
	}
}
