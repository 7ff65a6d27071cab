/*
 * Immutable snapshot of the overlay editor's settings, labelled with the component name
 * "DocumentOverlayEditor", plus the event types the view is expected to send back.
 */
#nullable enable

using System;
using System.Collections.Generic;

using Cyriren.Presentation.Elements;

namespace Cyriren.Platform.ViewStates;

internal class DocumentOverlayEditorState: BaseViewState<DocumentOverlayEditorState>
{
	/// <summary>
	/// By default only DocumentOverlayLayoutChanged is listed, which is the event the controller
	/// consumes.
	/// </summary>
	private static readonly ViewStateEventType[] DefaultExpectedEventTypes =
	{
		ViewStateEventType.DocumentOverlayLayoutChanged
	};

	public override string Component => "DocumentOverlayEditor";

	public DocumentOverlayLayout? Layout { get; init; }

	public ViewStateEventType[] ExpectedEventTypes { get; init; } = DefaultExpectedEventTypes;

	public IReadOnlyList<DocumentOverlayBlockTemplate> Catalog { get; init; } =
		 Array.Empty<DocumentOverlayBlockTemplate>();

	public bool ShowCatalog { get; init; }

	public bool ShowLayerOrder { get; init; }

	public bool FitToViewportHeight { get; init; }

	/// <summary>
	/// Layout is compared by record value but Catalog by reference, so states whose catalogs are
	/// separate copies compare unequal. ExpectedEventTypes is not compared.
	/// </summary>
	protected override bool Equals(DocumentOverlayEditorState other) =>
		 Equals(Layout, other.Layout) &&
		 Catalog == other.Catalog &&
		 ShowCatalog == other.ShowCatalog &&
		 ShowLayerOrder == other.ShowLayerOrder &&
		 FitToViewportHeight == other.FitToViewportHeight &&
		 base.Equals(other);
}
