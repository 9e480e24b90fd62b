namespace UniversalEditor.Base
{
	/// <summary>
	/// Implemented by the program that hosts the editors.
	/// </summary>
	public interface IEditorOwner
	{
	}
}
