/*
 * Checks the layout and catalog validators directly through TryValidate, and the equality of the
 * editor state. Each theory row starts from a valid layout, block or template and breaks one rule,
 * expecting the exact message for it. The edge test shows inputs that sit just inside the rules.
 */
#nullable enable

using Xunit;

using Cyriren.Platform.ViewStates;
using Cyriren.Presentation.Elements;

using static Cyriren.Tests.ModuleTests;

namespace Cyriren.Tests;

public class RuleTests
{
	/// <summary>
	/// A whitespace id counts as missing. Duplicates need not be adjacent, as the "a", "b", "a" row
	/// shows. A three-digit colour is rejected. The type message quotes the type value rather than
	/// the block id.
	/// </summary>
	public static TheoryData<DocumentOverlayLayout, string> InvalidLayouts => new()
	{
		{ new() { BackgroundUrl = null! }, "Адрес фона макета некорректен" },
		{ new() { BackgroundOpacity = double.NaN }, "Прозрачность фона должна быть числом от 0 до 1" },
		{ new() { BackgroundOpacity = 1.5 }, "Прозрачность фона должна быть числом от 0 до 1" },
		{ new() { BackgroundFit = "stretch" }, "Режим заполнения фона некорректен" },
		{ new() { BackgroundPosition = "top left" }, "Выравнивание фона некорректно" },
		{ new() { Blocks = null! }, "Список блоков макета отсутствует" },
		{ Layout(Block(), null!), "Макет содержит некорректный блок" },
		{ Layout(Block(" ")), "У блока отсутствует ID" },
		{ Layout(Block(), Block("b"), Block()), "ID блока «a» встречается несколько раз" },
		{ Layout(Block() with { YMm = double.PositiveInfinity }), "Блок «a» содержит некорректную геометрию" },
		{ Layout(Block() with { HeightMm = 0 }), "Размеры блока «a» должны быть положительными" },
		{ Layout(Block() with { Type = "Text" }), "Тип блока «Text» неизвестен" },
		{ Layout(Block() with { Text = null! }), "Текст блока «a» некорректен" },
		{ Layout(Block() with { FontSizePt = 0 }), "Размер шрифта блока «a» некорректен" },
		{ Layout(Block() with { TextAlign = "justify" }), "Выравнивание текста блока «a» некорректно" },
		{ Layout(Block() with { Color = "#abc" }), "Цвет блока «a» должен быть в формате #RRGGBB или #RRGGBBAA" }
	};

	[Theory]
	[MemberData(nameof(InvalidLayouts))]
	public void LayoutValidatorRejectsEachRule(DocumentOverlayLayout layout, string message)
	{
		// The whole error string is compared here, while ModuleTests checks only the start of the
		// exception message.
		Assert.False(DocumentOverlayLayoutValidator.TryValidate(layout, out string error));
		Assert.Equal(message, error);
	}

	[Fact]
	public void ValidatorsAcceptEdges()
	{
		// Negative X and Y offsets pass, empty text passes (only null text fails), and an
		// eight-digit colour with alpha passes.
		var edges = Block() with { XMm = -5, YMm = -1, Text = "", Color = "#11182780" };

		Assert.True(DocumentOverlayLayoutValidator.TryValidate(Layout(edges, Block("b")), out string error));
		// On success the error comes back empty rather than null.
		Assert.Empty(error);
		// A catalog with no templates is valid.
		Assert.True(DocumentOverlayCatalogValidator.TryValidate(new DocumentOverlayBlockTemplate[0], out _));
	}

	/// <summary>
	/// An icon left unset passes elsewhere, but one set to whitespace is rejected.
	/// </summary>
	public static TheoryData<DocumentOverlayBlockTemplate[], string> InvalidCatalogs => new()
	{
		{ new DocumentOverlayBlockTemplate[] { null! }, "Каталог содержит некорректный шаблон" },
		{ new DocumentOverlayBlockTemplate[] { new() { Id = "" } }, "У шаблона блока отсутствует ID" },
		{ new DocumentOverlayBlockTemplate[] { new() { Id = "t" }, new() { Id = "t" } }, "ID шаблона блока «t» встречается несколько раз" },
		{ new DocumentOverlayBlockTemplate[] { new() { Id = "t", Type = "image" } }, "Тип шаблона блока «image» неизвестен" },
		{ new DocumentOverlayBlockTemplate[] { new() { Id = "t", Text = null! } }, "Текст шаблона блока «t» некорректен" },
		{ new DocumentOverlayBlockTemplate[] { new() { Id = "t", Icon = " " } }, "Иконка шаблона блока «t» отсутствует" }
	};

	[Theory]
	[MemberData(nameof(InvalidCatalogs))]
	public void CatalogValidatorRejectsEachRule(DocumentOverlayBlockTemplate[] catalog, string message)
	{
		Assert.False(DocumentOverlayCatalogValidator.TryValidate(catalog, out string error));
		Assert.Equal(message, error);
	}

	[Fact]
	public void StatesAreEqualOnlyWithTheSameCatalogListAndFlags()
	{
		DocumentOverlayLayout layout = Layout(Block());
		DocumentOverlayBlockTemplate[] catalog = { new() { Id = "t" } };
		var state = new DocumentOverlayEditorState { Layout = layout, Catalog = catalog };

		// The `with { }` copy is a new layout instance yet keeps the states equal, so Layout
		// compares by value. The sliced array holds the same template yet breaks equality, so
		// Catalog compares by reference. Any differing flag also breaks equality.
		Assert.Equal(state, new DocumentOverlayEditorState { Layout = layout with { }, Catalog = catalog });
		Assert.NotEqual(state, new DocumentOverlayEditorState { Layout = layout, Catalog = catalog[..] });
		Assert.NotEqual(state, new DocumentOverlayEditorState { Layout = layout, Catalog = catalog, ShowLayerOrder = true });
	}
}
