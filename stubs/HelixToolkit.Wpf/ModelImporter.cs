// Stand-in for HelixToolkit.Wpf (not served): only ModelImporter.Load, which hands the file to AssimpNet
// and turns each mesh into a GeometryModel3D with one plain material.
using Assimp;
using System.Windows.Media;
using System.Windows.Media.Media3D;

namespace HelixToolkit.Wpf
{
	public class ModelImporter
	{
		public Model3DGroup Load(string path)
		{
			Scene scene;
			using (AssimpContext context = new AssimpContext())
			{
				scene = context.ImportFile(path, PostProcessSteps.Triangulate);
			}

			Model3DGroup group = new Model3DGroup();
			foreach (Mesh mesh in scene.Meshes)
			{
				MeshGeometry3D geometry = new MeshGeometry3D();
				foreach (Assimp.Vector3D v in mesh.Vertices)
					geometry.Positions.Add(new Point3D(v.X, v.Y, v.Z));
				foreach (Assimp.Vector3D n in mesh.Normals)
					geometry.Normals.Add(new System.Windows.Media.Media3D.Vector3D(n.X, n.Y, n.Z));
				foreach (int index in mesh.GetIndices())
					geometry.TriangleIndices.Add(index);
				group.Children.Add(new GeometryModel3D(geometry, new DiffuseMaterial(Brushes.LightGray)));
			}
			return group;
		}
	}
}
