/*
 * Declares an empty File class with only a parameterless constructor.
 */
namespace LegacySystem.IO {
	public class File{
		public File(){
		}
	}
}
