// A stand-in for the platform that hosts the module.
#nullable enable

using Cyriren.Platform.Components;
using Cyriren.Presentation.Elements;

namespace Cyriren.Platform.ComponentBuilders;

public abstract class ComponentBuilder<T> where T: Entry
{
	protected T Element { get; private set; } = default!;

	/// <summary>
	/// Host: builds the element's component.
	/// </summary>
	public BaseComponent Build(T element)
	{
		Element = element;
		return BuildComponent();
	}

	protected abstract BaseComponent BuildComponent();
}
