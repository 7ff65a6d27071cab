/*
 * Exercises the module's editor, builder and controller as the host would, resolving each from a
 * container filled by DocumentOverlayModule. One test checks the state tree a build produces and
 * that rebuilding an unchanged editor gives an equal state. Another feeds client events through a
 * View and checks which ones replace the editor's layout. A third checks that the editor's setters
 * validate, copy and fall back. Block and Layout are shared with RuleTests through a static
 * import.
 */
#nullable enable

using System;
using System.Collections.Generic;
using System.Linq;

using Microsoft.Extensions.DependencyInjection;
using Xunit;

using Cyriren.Platform.ComponentBuilders;
using Cyriren.Platform.ViewStates;
using Cyriren.Presentation.Bindings;
using Cyriren.Presentation.DocumentOverlay;
using Cyriren.Presentation.Elements;

namespace Cyriren.Tests;

public class ModuleTests
{
	/// <summary>
	/// Gives a valid block with a positive 10 × 5 mm size; callers vary it with `with`, so each
	/// test breaks or stretches one property only.
	/// </summary>
	internal static DocumentOverlayBlock Block(string id = "a") => new() { Id = id, WidthMm = 10, HeightMm = 5 };

	internal static DocumentOverlayLayout Layout(params DocumentOverlayBlock[] blocks) => new() { Blocks = blocks };

	/// <summary>
	/// Resolves a part the way the host does: from the container that the module filled.
	/// </summary>
	static T Resolve<T>() where T: notnull
	{
		var services = new ServiceCollection();
		new DocumentOverlayModule().ConfigureServices(services);
		return services.BuildServiceProvider().GetRequiredService<T>();
	}

	[Fact]
	public void BuilderRendersCaptionAndEditorStateInBox()
	{
		var editor = new DocumentOverlayEditor("Бланк")
		{
			Layout = Layout(Block()),
			Catalog = new[] { new DocumentOverlayBlockTemplate { Id = "t" } },
			ShowCatalog = true,
			ShowLayerOrder = true,
			FitToViewportHeight = true
		};
		var builder = Resolve<ComponentBuilder<DocumentOverlayEditor>>();

		// The build must yield a BoxState whose Content holds the caption state first and the
		// editor's own state second.
		var box = Assert.IsType<BoxState>(builder.Build(editor).GetViewState());

		Assert.Equal("Бланк", Assert.IsType<CaptionState>(box.Content[0]).Caption);
		var state = Assert.IsType<DocumentOverlayEditorState>(box.Content[1]);
		Assert.Same(editor.Layout, state.Layout);
		Assert.Same(editor.Catalog, state.Catalog);
		Assert.True(state.ShowCatalog && state.ShowLayerOrder && state.FitToViewportHeight);
		Assert.Equal(new[] { ViewStateEventType.DocumentOverlayLayoutChanged }, state.ExpectedEventTypes);
		// BoxState equality compares Content element by element, so this passes only if the editor
		// state compares by value; Program.cs relies on that to print "unchanged".
		Assert.Equal(box, builder.Build(editor).GetViewState());
	}

	[Fact]
	public void ControllerAppliesClientLayoutAndKeepsItOnBadData()
	{
		var editor = new DocumentOverlayEditor();
		var view = new View();
		var controller = Resolve<BindingController<View, DocumentOverlayEditor>>();
		controller.Bind(view, editor);
		void Send(object? data) => view.Dispatch(new(ViewStateEventType.DocumentOverlayLayoutChanged, data));

		// Property names are camelCase, and the negative xMm of block "b" must survive parsing and
		// validation.
		Send("""{"blocks":[{"id":"a","widthMm":10,"heightMm":5},{"id":"b","xMm":-2,"widthMm":3,"heightMm":4}]}""");
		DocumentOverlayLayout layout = editor.Layout!;
		Assert.Equal(new[] { "a", "b" }, layout.Blocks.Select(block => block.Id));
		Assert.Equal(-2, layout.Blocks[1].XMm);

		// Truncated JSON, a block with an empty id, JSON null and a non-string payload each must
		// leave the same layout instance in place.
		foreach (object? data in new object?[] { "{\"blocks\":", """{"blocks":[{"id":""}]}""", "null", 42 })
		{
			Send(data);
			Assert.Same(layout, editor.Layout);
		}

		// After Unbind, events on the view must no longer reach the editor.
		controller.Unbind();
		Send("""{"blocks":[]}""");
		Assert.Same(layout, editor.Layout);
	}

	[Fact]
	public void EditorValidatesOnSetAndKeepsItsOwnCopy()
	{
		var blocks = new List<DocumentOverlayBlock> { Block() };
		var editor = new DocumentOverlayEditor { Layout = new() { Blocks = blocks } };
		DocumentOverlayLayout layout = editor.Layout!;
		// Adding to the caller's list after setting must not show in the editor's layout, so the
		// setter keeps its own copy of the blocks.
		blocks.Add(Block("b"));
		Assert.Single(layout.Blocks);

		// A duplicate id throws, and the earlier layout stays, read here through GetValue.
		var error = Assert.Throws<ArgumentException>(() => editor.Layout = Layout(Block(), Block()));
		Assert.StartsWith("ID блока «a» встречается несколько раз", error.Message);
		Assert.Same(layout, editor.GetValue());

		editor.Catalog = new[] { new DocumentOverlayBlockTemplate { Id = "t" } };
		IReadOnlyList<DocumentOverlayBlockTemplate> catalog = editor.Catalog;
		error = Assert.Throws<ArgumentException>(() => editor.Catalog = new[] { new DocumentOverlayBlockTemplate() });
		Assert.StartsWith("У шаблона блока отсутствует ID", error.Message);
		Assert.Same(catalog, editor.Catalog);

		// A null catalog reads back as empty, and a value that is not a layout clears Layout to
		// null.
		editor.Catalog = null!;
		Assert.Empty(editor.Catalog);
		editor.SetValue("not a layout");
		Assert.Null(editor.Layout);
	}
}
