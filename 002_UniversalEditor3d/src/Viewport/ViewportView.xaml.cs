using HelixToolkit.Wpf;
using System.Windows;
using System.Windows.Controls;

namespace UniversalEditor._3d.Viewport
{
	/// <summary>
	/// Interaction logic for ViewportView.xaml
	/// </summary>
	public partial class ViewportView : UserControl
	{
		/// <summary>
		/// Takes its view model from DataContext, which DirectxEditor assigns after construction.
		/// </summary>
		public ViewportView()
		{
			InitializeComponent();
		}
	}
}
