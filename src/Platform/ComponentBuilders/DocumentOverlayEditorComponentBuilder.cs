/*
 * Builds the display for a DocumentOverlayEditor element: a BoxDecorator containing a
 * CaptionDecorator and then the editor's own component.
 */
#nullable enable

using Cyriren.Platform.Components;
using Cyriren.Presentation.Elements;

namespace Cyriren.Platform.ComponentBuilders;

internal class DocumentOverlayEditorComponentBuilder: ComponentBuilder<DocumentOverlayEditor>
{
	protected override BaseComponent BuildComponent() =>
		 new BoxDecorator(Element)
		 {
			 Content =
			 {
				 new CaptionDecorator(Element),
				 new DocumentOverlayEditorComponent(Element)
			 }
		 };
}
