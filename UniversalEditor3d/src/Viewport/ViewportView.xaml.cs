using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Media3D;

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
			DataContextChanged += OnDataContextChanged;
		}

		/// <summary>
		/// Points the camera at the model's bounds, from far enough to take in the whole model.
		/// </summary>
		private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
		{
			ViewportViewModel vm = e.NewValue as ViewportViewModel;
			if (vm == null || vm.Model == null)
				return;

			Rect3D bounds = vm.Model.Bounds;
			if (bounds.IsEmpty)
				return;

			Point3D center = new Point3D(bounds.X + bounds.SizeX / 2, bounds.Y + bounds.SizeY / 2, bounds.Z + bounds.SizeZ / 2);
			double radius = new Vector3D(bounds.SizeX, bounds.SizeY, bounds.SizeZ).Length / 2;
			camera.Position = center + new Vector3D(radius, radius, radius * 4);
			camera.LookDirection = center - camera.Position;
		}
	}
}
