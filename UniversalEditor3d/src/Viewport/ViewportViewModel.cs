/*
 * Gives the viewport view read-only access to a ViewportModel's 3D model, read through on each
 * get.
 */
using System;

using System.Windows.Media.Media3D;

namespace UniversalEditor._3d.Viewport
{
	public class ViewportViewModel
	{
		private readonly ViewportModel _model;

		internal ViewportViewModel(ViewportModel model)
		{
			if (model == null) throw new ArgumentNullException("model");

			_model = model;
		}

		public Model3DGroup Model
		{
			get
			{
				return _model.Model;
			}
		}

		/// <summary>
		/// Its Model is null, so the view skips fitting the camera when given this instance.
		/// </summary>
		public static ViewportViewModel Designer
		{
			get
			{
				return new ViewportViewModel(new ViewportModel());
			}
		}
	}
}
