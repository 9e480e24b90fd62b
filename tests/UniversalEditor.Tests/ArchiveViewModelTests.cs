/*
 * Checks that ArchiveViewModel lists each level of a zip and that ".." items lead back up. It uses
 * a temporary archive in which src/lib exists only through the path of its one file. List renders
 * each item as Name=FullFileName, adding '/' for directories.
 */
using System.IO;
using System.IO.Compression;
using System.Linq;
using UniversalEditor.Archive;
using Xunit;

namespace UniversalEditor.Tests
{
    public class ArchiveViewModelTests
    {
        private static string List(ArchiveViewModel archive)
        {
            return string.Join(" ", archive.Files.Select(f => f.Name + "=" + f.FullFileName + (f.IsDirectory ? "/" : "")));
        }

        [Fact]
        public void BrowsesDirectoriesDownAndBackUp()
        {
            string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".zip");
            using (ZipArchive zip = ZipFile.Open(path, ZipArchiveMode.Create))
            {
                zip.CreateEntry("readme.txt");
                zip.CreateEntry("docs/");
                zip.CreateEntry("docs/a.txt");
                zip.CreateEntry("src/lib/b.cs");
            }
            ArchiveViewModel archive = new ArchiveViewModel(path);
            // Deleting the zip right away shows that the view model needs the file only in its
            // constructor.
            File.Delete(path);

            Assert.Equal("readme.txt=readme.txt docs=docs/ src=src/", List(archive));
            archive.OpenDirectory("src");
            // The parent of "src" is the root, whose FullFileName is empty, hence "..=/".
            Assert.Equal("..=/ lib=src/lib/", List(archive));
            archive.OpenDirectory("src/lib");
            Assert.Equal("..=src/ b.cs=src/lib/b.cs", List(archive));
            archive.OpenDirectory(archive.Files[0].FullFileName);
            archive.OpenDirectory(archive.Files[0].FullFileName);
            Assert.Equal("readme.txt=readme.txt docs=docs/ src=src/", List(archive));
        }
    }
}
