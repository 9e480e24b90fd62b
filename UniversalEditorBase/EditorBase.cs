/*
 * Base for editors: it keeps the file for subclasses, and each subclass supplies a WPF control;
 * the owner argument is not stored.
 */
using System.Windows;
using UniversalEditor.Base.FileSystem;

namespace UniversalEditor.Base
{
	public abstract class EditorBase
	{
		protected readonly FileWrapper _file;

		protected EditorBase(IEditorOwner owner, FileWrapper file)
		{
			_file = file;
		}

		public abstract FrameworkElement EditorControl { get; }
	}
}
