/*
 * Module that registers this assembly's overlay editor controllers with the dependency injection
 * container.
 */
using Microsoft.Extensions.DependencyInjection;

namespace Cyriren.Presentation.DocumentOverlay;

public class DocumentOverlayModule: Module
{
	public override void ConfigureServices(IServiceCollection services)
	{
		services.AddAssemblyControllers();
	}
}
