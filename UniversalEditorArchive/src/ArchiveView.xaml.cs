/*
 * Code-behind for an archive list: double-clicking a directory entry asks the view model in
 * DataContext to open it.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace UniversalEditor.Archive
{
	/// <summary>
	/// Interaction logic for ArchiveView.xaml
	/// </summary>
	public partial class ArchiveView : UserControl
	{
		public ArchiveView()
		{
			InitializeComponent();
		}

		private void OnMouseDoubleClick(object sender, MouseButtonEventArgs e)
		{
			ArchiveViewModel avm = (ArchiveViewModel)this.DataContext;
			// Yields null when nothing is selected or the item is another type, so the handler
			// returns early.
			ArchiveFileInfoViewModel afivm = ((ListView)sender).SelectedItem as ArchiveFileInfoViewModel;
			if (afivm == null)
				return;

			// Double-clicking a file entry does nothing.
			if (afivm.IsDirectory) avm.OpenDirectory(afivm.FullFileName);
		}
	}
}
