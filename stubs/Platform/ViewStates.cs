// A stand-in for the platform that hosts the module.
#nullable enable

using System;
using System.Collections.Generic;
using System.Linq;

namespace Cyriren.Platform.ViewStates;

public enum ViewStateEventType
{
	DocumentOverlayLayoutChanged
}

public sealed record ViewStateEvent(ViewStateEventType Type, object? Data);

public class View
{
	public event Action<ViewStateEvent>? ViewStateEvent;

	/// <summary>
	/// Host: delivers an event from the client.
	/// </summary>
	public void Dispatch(ViewStateEvent @event) => ViewStateEvent?.Invoke(@event);
}

public interface IViewState
{
}

public abstract class BaseViewState<T>: IViewState where T: BaseViewState<T>
{
	public int Id { get; init; }

	public abstract string Component { get; }

	protected virtual bool Equals(T other) => Id == other.Id && Component == other.Component;

	public override bool Equals(object? obj) => obj is T other && Equals(other);

	public override int GetHashCode() => HashCode.Combine(Id, Component);
}

public sealed class BoxState: BaseViewState<BoxState>
{
	public override string Component => "Box";

	/// <summary>
	/// Typed as object so that each state serializes with its own members.
	/// </summary>
	public IReadOnlyList<object> Content { get; init; } = Array.Empty<object>();

	protected override bool Equals(BoxState other) =>
		 Content.SequenceEqual(other.Content) && base.Equals(other);
}

public sealed class CaptionState: BaseViewState<CaptionState>
{
	public override string Component => "Caption";

	public string? Caption { get; init; }

	protected override bool Equals(CaptionState other) => Caption == other.Caption && base.Equals(other);
}
