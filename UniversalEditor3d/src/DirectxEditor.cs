/*
 * Builds a viewport control showing the 3D model loaded from the editor's file when EditorControl
 * is first requested, then returns that same control on later requests.
 */
using System;
using UniversalEditor.Base;
using UniversalEditor.Base.FileSystem;
using HelixToolkit.Wpf;
using System.Windows;
using UniversalEditor._3d.Viewport;

namespace UniversalEditor._3d
{
	public class DirectxEditor : EditorBase
	{
		private readonly Lazy<ViewportView> _view;

		public DirectxEditor(IEditorOwner owner, FileWrapper file)
			: base(owner, file)
		{
			// Deferred so the model file is read only when the control is first needed.
			_view = new Lazy<ViewportView>(CreateViewportView);
		}

		private ViewportView CreateViewportView()
		{
			ModelImporter importer = new ModelImporter();
			ViewportModel vm = new ViewportModel();
			vm.Model = importer.Load(_file.FilePath);

			ViewportView view = new ViewportView();
			view.DataContext = new ViewportViewModel(vm);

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
