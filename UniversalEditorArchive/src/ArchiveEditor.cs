/*
 * Editor for zip archives. On the first read of EditorControl, the Lazy builds the view together
 * with an ArchiveViewModel that reads the file's entry list, and every later read returns that
 * same view.
 */
using System;
using UniversalEditor.Base;
using UniversalEditor.Base.FileSystem;
using System.Windows;

namespace UniversalEditor.Archive
{
	public class ArchiveEditor : EditorBase
	{
		private readonly Lazy<ArchiveView> _view;

		public ArchiveEditor(IEditorOwner owner, FileWrapper file)
			: base(owner, file)
		{
			_view = new Lazy<ArchiveView>(CreateArchiveView);
		}

		private ArchiveView CreateArchiveView()
		{
			ArchiveView view = new ArchiveView();
			view.DataContext = new ArchiveViewModel(_file.FilePath);

			return view;
		}

		public override FrameworkElement EditorControl
		{
			get
			{
				return _view.Value;
			}
		}
	}
}
