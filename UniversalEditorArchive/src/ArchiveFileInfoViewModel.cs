namespace UniversalEditor.Archive
{
	public class ArchiveFileInfoViewModel
	{
		public ArchiveFileInfoViewModel(string name, string fullFileName, bool isDirectory)
		{
			Name = name;
			FullFileName = fullFileName;
			IsDirectory = isDirectory;
		}

		/// <summary>
		/// The name that the list shows.
		/// </summary>
		public string Name { get; private set; }

		/// <summary>
		/// The path inside the archive, '/'-separated, without a trailing '/'.
		/// </summary>
		public string FullFileName { get; private set; }

		public bool IsDirectory { get; private set; }
	}
}
