/*
 * A contract with one method, Dispose. It does not extend IDisposable, so a using statement cannot
 * take an IManager.
 */
namespace hginternal
{
	public interface IManager
	{
		void Dispose();
	}
}
