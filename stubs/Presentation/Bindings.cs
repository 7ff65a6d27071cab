// A stand-in for the platform that hosts the module.
#nullable enable

using System;

using Microsoft.Extensions.DependencyInjection;

namespace Cyriren.Presentation.Bindings;

public abstract class BindingController<TView, TElement>
{
	protected TView View { get; private set; } = default!;

	protected TElement Element { get; private set; } = default!;

	/// <summary>
	/// Host: binds the controller to a view and its element.
	/// </summary>
	public void Bind(TView view, TElement element)
	{
		View = view;
		Element = element;
		Start();
	}

	/// <summary>
	/// Host: ends the binding.
	/// </summary>
	public void Unbind() => Finish();

	protected abstract void Start();

	protected virtual void Finish()
	{
	}
}

public static class BindingServiceCollectionExtensions
{
	/// <summary>
	/// Registers the type under the platform type it extends, so the host resolves it without
	/// knowing the module's own classes.
	/// </summary>
	public static void AddController(this IServiceCollection services, Type type) =>
		 services.AddTransient(type.BaseType!, type);
}
