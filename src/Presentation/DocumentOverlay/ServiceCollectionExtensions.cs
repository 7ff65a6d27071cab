/*
 * Registers the overlay editor's component builder and binding controller with the service
 * collection. DocumentOverlayModule calls it, and EditorBrowsable(Never) hides it from editor
 * completion.
 */
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.DependencyInjection.Extensions;

using Cyriren.Platform.ComponentBuilders;
using Cyriren.Platform.Controllers;
using Cyriren.Presentation.Bindings;
using Cyriren.Presentation.Elements;

using System.ComponentModel;

namespace Cyriren.Presentation.DocumentOverlay;

[EditorBrowsable(EditorBrowsableState.Never)]
static class ServiceCollectionExtensions
{
	internal static void AddAssemblyControllers(this IServiceCollection services)
	{
		// Both types go through AddController, the builder first.
		services.AddController(typeof(DocumentOverlayEditorComponentBuilder));
		services.AddController(typeof(DocumentOverlayEditorController));
	}
}
