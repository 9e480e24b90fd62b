using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO.Compression;
using System.Linq;

namespace UniversalEditor.Archive
{
	public class ArchiveViewModel
	{
		private readonly List<string> _entryNames;

		public ArchiveViewModel(string filePath)
		{
			using (ZipArchive archive = ZipFile.OpenRead(filePath))
			{
				_entryNames = archive.Entries.Select(entry => entry.FullName).ToList();
			}
			OpenDirectory("");
		}

		public ObservableCollection<ArchiveFileInfoViewModel> Files { get; } = new ObservableCollection<ArchiveFileInfoViewModel>();

		/// <summary>
		/// Lists the direct children of a directory ("" is the root), with the folders that the
		/// entries' paths imply; below the root, ".." comes first and leads to the parent.
		/// </summary>
		public void OpenDirectory(string directory)
		{
			Files.Clear();
			string prefix = directory == "" ? "" : directory + "/";
			if (directory != "")
				Files.Add(new ArchiveFileInfoViewModel("..", directory.Substring(0, Math.Max(directory.LastIndexOf('/'), 0)), true));

			HashSet<string> names = new HashSet<string>();
			foreach (string entryName in _entryNames)
			{
				if (!entryName.StartsWith(prefix) || entryName.Length == prefix.Length)
					continue;

				string rest = entryName.Substring(prefix.Length);
				int slash = rest.IndexOf('/');
				string name = slash < 0 ? rest : rest.Substring(0, slash);
				if (names.Add(name))
					Files.Add(new ArchiveFileInfoViewModel(name, prefix + name, slash >= 0));
			}
		}
	}
}
