/*
 * Holds the path of the file an editor works on, fixed at construction.
 */
namespace UniversalEditor.Base.FileSystem
{
	public class FileWrapper
	{
		public FileWrapper(string filePath)
		{
			FilePath = filePath;
		}

		public string FilePath { get; private set; }
	}
}
