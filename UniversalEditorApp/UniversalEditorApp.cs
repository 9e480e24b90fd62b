/*
 * Opens one file in a WPF window. The path comes from the first argument or, failing that, from an
 * open-file dialog, and cancelling the dialog ends the program. A .zip extension, in any letter
 * case, picks ArchiveEditor, and any other file goes to DirectxEditor.
 */
using System;
using System.IO;
using System.Windows;
using Microsoft.Win32;
using UniversalEditor._3d;
using UniversalEditor.Archive;
using UniversalEditor.Base;
using UniversalEditor.Base.FileSystem;

namespace UniversalEditor
{
	public class UniversalEditorApp : Application, IEditorOwner
	{
		[STAThread]
		public static void Main(string[] args)
		{
			string path = args.Length > 0 ? args[0] : null;
			if (path == null)
			{
				OpenFileDialog dialog = new OpenFileDialog();
				if (dialog.ShowDialog() != true)
					return;
				path = dialog.FileName;
			}

			UniversalEditorApp app = new UniversalEditorApp();
			FileWrapper file = new FileWrapper(path);
			EditorBase editor = string.Equals(Path.GetExtension(path), ".zip", StringComparison.OrdinalIgnoreCase)
				? new ArchiveEditor(app, file)
				: new DirectxEditor(app, file);
			app.Run(new Window { Title = path, Content = editor.EditorControl });
		}
	}
}
