/*
 * While bound, takes layout changes the view reports as JSON and writes them back onto the
 * element. Start subscribes to the View's events and Finish unsubscribes before base cleanup.
 */
#nullable enable

using System;
using System.Text.Json;

using Cyriren.Platform.ViewStates;
using Cyriren.Presentation.Bindings;
using Cyriren.Presentation.Elements;

namespace Cyriren.Platform.Controllers;

internal class DocumentOverlayEditorController: BindingController<View, DocumentOverlayEditor>
{
	/// <summary>
	/// Web defaults use camelCase names and case-insensitive matching when binding JSON to the
	/// layout records.
	/// </summary>
	private static readonly JsonSerializerOptions JsonOptions = new(JsonSerializerDefaults.Web);

	protected override void Start()
	{
		View.ViewStateEvent += OnViewStateEvent;
	}

	protected override void Finish()
	{
		View.ViewStateEvent -= OnViewStateEvent;

		base.Finish();
	}

	void OnViewStateEvent(ViewStateEvent @event)
	{
		// Other event types, and payloads that are not strings, are ignored.
		if (@event.Type != ViewStateEventType.DocumentOverlayLayoutChanged ||
			 @event.Data is not string json) return;

		try
		{
			DocumentOverlayLayout? layout =
				 JsonSerializer.Deserialize<DocumentOverlayLayout>(json, JsonOptions);

			// The Layout setter validates and throws ArgumentException on bad data. That
			// exception, or malformed JSON, is swallowed, so the element keeps its previous
			// layout.
			if (layout is not null)
				Element.Layout = layout;
		}
		catch (Exception exception) when (exception is JsonException or ArgumentException)
		{
			return;
		}
	}
}
