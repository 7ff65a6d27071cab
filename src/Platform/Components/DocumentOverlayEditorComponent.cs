/*
 * Turns the editor element's current settings into a DocumentOverlayEditorState snapshot with the
 * component Id, layout, catalog and three display flags.
 */
#nullable enable

using Cyriren.Platform.ViewStates;
using Cyriren.Presentation.Elements;

namespace Cyriren.Platform.Components;

internal class DocumentOverlayEditorComponent: BaseElementComponent<DocumentOverlayEditor>
{
	public DocumentOverlayEditorComponent(DocumentOverlayEditor editor): base(editor)
	{
	}

	/// <summary>
	/// Each call reads the element afresh and returns a new state object; nothing is cached here.
	/// </summary>
	protected override IViewState BuildViewState() =>
		 new DocumentOverlayEditorState
		 {
			 Id = Id,
			 Layout = Element.Layout,
			 Catalog = Element.Catalog,
			 ShowCatalog = Element.ShowCatalog,
			 ShowLayerOrder = Element.ShowLayerOrder,
			 FitToViewportHeight = Element.FitToViewportHeight
		 };
}
