#nullable enable

// Does the host's part for DocumentOverlayModule, through the platform stand-in in stubs/.
using System;
using System.Text.Encodings.Web;
using System.Text.Json;

using Microsoft.Extensions.DependencyInjection;

using Cyriren.Platform.ComponentBuilders;
using Cyriren.Platform.ViewStates;
using Cyriren.Presentation.Bindings;
using Cyriren.Presentation.DocumentOverlay;
using Cyriren.Presentation.Elements;

var services = new ServiceCollection();
new DocumentOverlayModule().ConfigureServices(services);
using ServiceProvider provider = services.BuildServiceProvider();

var editor = new DocumentOverlayEditor("Бланк справки")
{
	Catalog = new[]
	{
		new DocumentOverlayBlockTemplate { Id = "name", Text = "ФИО" },
		new DocumentOverlayBlockTemplate { Id = "date", Text = "Дата выдачи", Icon = "Calendar" }
	},
	ShowCatalog = true,
	ShowLayerOrder = true
};

var builder = provider.GetRequiredService<ComponentBuilder<DocumentOverlayEditor>>();
var controller = provider.GetRequiredService<BindingController<View, DocumentOverlayEditor>>();
var view = new View();
controller.Bind(view, editor);

// Web defaults, with Cyrillic printed as it is rather than as \u escapes.
var jsonOptions = new JsonSerializerOptions(JsonSerializerDefaults.Web)
{
	Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping
};
IViewState sent = builder.Build(editor).GetViewState();
Console.WriteLine(JsonSerializer.Serialize<object>(sent, jsonOptions));

while (Console.ReadLine() is { } line)
{
	view.Dispatch(new ViewStateEvent(ViewStateEventType.DocumentOverlayLayoutChanged, line));

	// As a host would, only a state that differs from the last one sent goes to the client.
	IViewState state = builder.Build(editor).GetViewState();
	if (state.Equals(sent))
	{
		Console.WriteLine("unchanged");
		continue;
	}

	sent = state;
	Console.WriteLine(JsonSerializer.Serialize<object>(sent, jsonOptions));
}

controller.Unbind();
