// A stand-in for the platform that hosts the module.
#nullable enable

using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Threading;

namespace Cyriren.Presentation.Elements;

public abstract class Entry: INotifyPropertyChanged
{
	private static int _lastId;

	protected Entry(string? caption)
	{
		Caption = caption;
	}

	public string? Caption { get; }

	/// <summary>
	/// Lets the client and the host match the states of one element across builds.
	/// </summary>
	internal int Id { get; } = Interlocked.Increment(ref _lastId);

	public event PropertyChangedEventHandler? PropertyChanged;

	protected void SetProperty<T>(ref T field, T value, [CallerMemberName] string? propertyName = null)
	{
		if (EqualityComparer<T>.Default.Equals(field, value)) return;

		field = value;
		PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
	}

	public abstract ValidationRulesList GetValidationRules();

	public abstract object? GetValue();

	public abstract void SetValue(object? value);
}

public class ValidationRulesList
{
}

public class ValidationRulesList<T>: ValidationRulesList
{
	public ValidationRulesList(T element)
	{
		Element = element;
	}

	public T Element { get; }
}
