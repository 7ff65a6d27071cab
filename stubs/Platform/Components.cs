// A stand-in for the platform that hosts the module.
#nullable enable

using System.Collections.Generic;
using System.Linq;

using Cyriren.Platform.ViewStates;
using Cyriren.Presentation.Elements;

namespace Cyriren.Platform.Components;

public abstract class BaseComponent
{
	protected abstract IViewState BuildViewState();

	/// <summary>
	/// Host: the state to send to the client.
	/// </summary>
	public IViewState GetViewState() => BuildViewState();
}

public abstract class BaseElementComponent<T>: BaseComponent where T: Entry
{
	protected BaseElementComponent(T element)
	{
		Element = element;
	}

	protected T Element { get; }

	protected int Id => Element.Id;
}

public class BoxDecorator: BaseElementComponent<Entry>
{
	public BoxDecorator(Entry element): base(element)
	{
	}

	public List<BaseComponent> Content { get; } = new();

	protected override IViewState BuildViewState() =>
		 new BoxState { Id = Id, Content = Content.Select(component => component.GetViewState()).ToArray<object>() };
}

public class CaptionDecorator: BaseElementComponent<Entry>
{
	public CaptionDecorator(Entry element): base(element)
	{
	}

	protected override IViewState BuildViewState() => new CaptionState { Id = Id, Caption = Element.Caption };
}
