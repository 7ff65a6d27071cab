/*
 * Form entry holding an overlay layout, a block template catalog and three display flags. The
 * layout and catalog setters copy the incoming lists and validate the copy, throwing
 * ArgumentException before anything is stored. The layout also serves as the entry's value through
 * GetValue and SetValue.
 */
#nullable enable

using System;
using System.Collections.Generic;
using System.Linq;

namespace Cyriren.Presentation.Elements;

public sealed class DocumentOverlayEditor: Entry
{
	private DocumentOverlayLayout? _layout;
	private IReadOnlyList<DocumentOverlayBlockTemplate> _catalog =
		 Array.Empty<DocumentOverlayBlockTemplate>();
	private bool _showCatalog;
	private bool _showLayerOrder;
	private bool _fitToViewportHeight;

	public DocumentOverlayEditor(string? caption = null): base(caption)
	{
		ValidationRules = new ValidationRulesList<DocumentOverlayEditor>(this);
	}

	public DocumentOverlayLayout? Layout
	{
		get => _layout;
		set
		{
			// The with-expression makes a new record and ToArray copies Blocks, so later changes
			// to the caller's list don't reach the stored layout. A null Blocks stays null and
			// then fails validation.
			DocumentOverlayLayout? copy = value is not null
				 ? value with { Blocks = value.Blocks?.ToArray() }
				 : null;
			if (copy is not null && !DocumentOverlayLayoutValidator.TryValidate(copy, out var error))
				throw new ArgumentException(error, nameof(value));

			SetProperty(ref _layout, copy);
		}
	}

	public IReadOnlyList<DocumentOverlayBlockTemplate> Catalog
	{
		get => _catalog;
		set
		{
			// Null becomes an empty array, which passes validation.
			DocumentOverlayBlockTemplate[] copy = value?.ToArray()
				?? Array.Empty<DocumentOverlayBlockTemplate>();
			if (!DocumentOverlayCatalogValidator.TryValidate(copy, out var error))
				throw new ArgumentException(error, nameof(value));

			SetProperty(ref _catalog, copy);
		}
	}

	public bool ShowCatalog { get => _showCatalog; set => SetProperty(ref _showCatalog, value); }

	public bool ShowLayerOrder { get => _showLayerOrder; set => SetProperty(ref _showLayerOrder, value); }

	public bool FitToViewportHeight { get => _fitToViewportHeight; set => SetProperty(ref _fitToViewportHeight, value); }

	public ValidationRulesList<DocumentOverlayEditor> ValidationRules { get; }

	public override ValidationRulesList GetValidationRules() => ValidationRules;

	public override object? GetValue() => Layout;

	/// <summary>
	/// Any value that isn't a DocumentOverlayLayout, null included, clears the layout instead of
	/// throwing.
	/// </summary>
	public override void SetValue(object? value) => Layout = value as DocumentOverlayLayout;
}
