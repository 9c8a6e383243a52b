/*
 * Declares an empty public class in the program's namespace, with no fields or methods.
 */
namespace alrador.veeXChange
{
	public class PlaylistManager
	{
	}
}
