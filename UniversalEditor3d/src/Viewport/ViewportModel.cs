/*
 * Holds the loaded 3D model group that the viewport view model exposes.
 */
using System.Windows.Media.Media3D;

namespace UniversalEditor._3d.Viewport
{
	class ViewportModel
	{
		public Model3DGroup Model { get; set; }
	}
}
