// A stand-in for the platform that hosts the module.
#nullable enable

using Microsoft.Extensions.DependencyInjection;

namespace Cyriren.Presentation;

public abstract class Module
{
	public abstract void ConfigureServices(IServiceCollection services);
}
